// Stand-in for the Unity engine (UnityEngine): Mathf, float maths helpers. Not Unity's code.
namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = 3.14159274f;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 57.29578f;

		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
		public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
		public static float Exp(float power) { return (float)System.Math.Exp(power); }
		public static float Floor(float f) { return (float)System.Math.Floor(f); }
		public static float Round(float f) { return (float)System.Math.Round(f); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
		public static float Lerp(float from, float to, float t) { return from + (to - from) * Clamp01(t); }
		public static float PingPong(float t, float length) { float l2 = length * 2f; return length - Abs(t - Floor(t / l2) * l2 - length); }
	}
}
