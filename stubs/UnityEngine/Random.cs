// Stand-in for the Unity engine (UnityEngine): Random, a fixed-seed (deterministic) random source. Not Unity's code.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random source = new System.Random(12345);

		internal static void Reset() { source = new System.Random(12345); }

		public static float value { get { return (float)source.NextDouble(); } }
	}
}
