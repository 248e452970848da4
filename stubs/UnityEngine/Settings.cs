// Stand-in for the Unity engine (UnityEngine): particles, quality and render settings, the per-frame component ticks. Not Unity's code.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class ParticleSystem : Component { }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel = QualityLevel.Fantastic;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	internal static class ComponentTicks
	{
		static float lastReal;

		// sounds play on in real time (also while timeScale is 0); animation states advance by Time.deltaTime
		internal static void Tick()
		{
			float real = Time.realtimeSinceStartup;
			foreach (AudioSource a in World.ActiveComponents<AudioSource>())
				a.Advance(real - lastReal);
			lastReal = real;
			foreach (Animation a in World.ActiveComponents<Animation>())
				if (a.enabled)
					a.Tick(Time.deltaTime);
		}

		internal static void Reset()
		{
			lastReal = 0f;
			Shader.Reset();
			Physics.Reset();
			Renderer.Reset();
			GUI.skin = null;
			QualitySettings.currentLevel = QualityLevel.Fantastic;
			RenderSettings.fog = false;
		}
	}
}
