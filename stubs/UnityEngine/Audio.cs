// Stand-in for the Unity engine (UnityEngine): AudioSource and AudioClip; nothing is heard, play time is kept. Not Unity's code.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		[NonSerialized] bool playing;
		[NonSerialized] float played;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			played = 0f;
			playing = clip != null && enabled && gameObject.active;
		}

		public void Stop() { playing = false; }

		internal void Advance(float deltaTime)
		{
			if (!playing)
				return;
			played += deltaTime * pitch;
			if (clip == null || !loop && played >= clip.length)
				playing = false;
		}
	}
}
