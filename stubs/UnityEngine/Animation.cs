// Stand-in for the Unity engine (UnityEngine): Animation and its states; nothing moves, times and weights are kept. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt) { events.Add(evt); }
	}

	public class AnimationState
	{
		public string name;
		public int layer;
		public AnimationBlendMode blendMode;
		public WrapMode wrapMode;
		public bool enabled;
		public float speed = 1f;
		public float time;
		public float length = 1f;
		float stateWeight, fadeTarget, fadeSpeed;
		bool fading;
		internal AnimationClip clip;
		internal GameObject owner;

		public float weight { get { return stateWeight; } set { stateWeight = value; fading = false; } }

		public float normalizedTime { get { return time / length; } set { time = value * length; } }

		internal bool Busy { get { return enabled && !(fading && fadeTarget == 0f); } }

		internal void FadeTo(float target, float fadeLength)
		{
			fading = fadeLength > 0f;
			fadeTarget = target;
			fadeSpeed = fading ? Mathf.Abs(target - stateWeight) / fadeLength : 0f;
			if (!fading)
				stateWeight = target;
			if (target == 0f && !fading)
				Stop();
		}

		internal void Stop()
		{
			enabled = fading = false;
			time = stateWeight = 0f;
		}

		internal void Advance(float deltaTime)
		{
			if (!enabled)
				return;
			float before = time;
			time += deltaTime * speed;
			if (clip != null)
				foreach (AnimationEvent e in clip.events)
					if (Mathf.Floor((before - e.time) / length) < Mathf.Floor((time - e.time) / length))
						World.SendMessageTo(owner, e.functionName);
			if (fading) {
				float step = deltaTime * fadeSpeed;
				stateWeight = Mathf.Abs(fadeTarget - stateWeight) <= step + 1e-5f ? fadeTarget : stateWeight + Math.Sign(fadeTarget - stateWeight) * step;
				if (stateWeight == fadeTarget) {
					fading = false;
					if (fadeTarget == 0f)
						Stop();
				}
			}
			if (time >= length && (wrapMode == WrapMode.Default || wrapMode == WrapMode.Once))
				Stop();
			else if (time > length && wrapMode == WrapMode.ClampForever)
				time = length;
		}
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		AnimationClip[] clips = new AnimationClip[0];
		[NonSerialized] Dictionary<string, AnimationState> states;
		[NonSerialized] List<KeyValuePair<string, float>> queued;
		[NonSerialized] bool started;

		// the state of that name, made on first use
		public AnimationState this[string name]
		{
			get
			{
				if (states == null)
					states = new Dictionary<string, AnimationState>();
				AnimationState s;
				if (!states.TryGetValue(name, out s)) {
					AnimationClip c = Array.Find(clips, k => k.name == name) ?? (clip != null && clip.name == name ? clip : null);
					states[name] = s = new AnimationState { name = name, length = c != null ? c.length : 1f, wrapMode = c != null ? c.wrapMode : WrapMode.Default, clip = c, owner = gameObject };
				}
				return s;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationClip c = new AnimationClip { name = newName, length = clip.length, wrapMode = clip.wrapMode, events = clip.events };
			clips = Array.FindAll(clips, k => k.name != newName);
			Array.Resize(ref clips, clips.Length + 1);
			clips[clips.Length - 1] = c;
		}

		public bool Play() { return clip != null && Play(clip.name); }

		public bool Play(string animation)
		{
			AnimationState s = Begin(animation, true);
			foreach (AnimationState other in states.Values)
				if (other != s && other.layer == s.layer)
					other.Stop();
			s.weight = 1f;
			return true;
		}

		public void CrossFade(string animation, float fadeLength = 0.3f) { FadeIn(animation, fadeLength, true); }

		void FadeIn(string animation, float fadeLength, bool unqueue)
		{
			AnimationState s = Begin(animation, unqueue);
			foreach (AnimationState other in states.Values)
				if (other != s && other.layer == s.layer && other.enabled)
					other.FadeTo(0f, fadeLength);
			s.FadeTo(1f, fadeLength);
		}

		// cross-fades to it once nothing else plays in its layer
		public AnimationState CrossFadeQueued(string animation, float fadeLength = 0.3f)
		{
			if (queued == null)
				queued = new List<KeyValuePair<string, float>>();
			queued.Add(new KeyValuePair<string, float>(animation, fadeLength));
			return this[animation];
		}

		AnimationState Begin(string animation, bool unqueue)
		{
			AnimationState s = this[animation];
			if (unqueue && queued != null)
				queued.RemoveAll(q => this[q.Key].layer == s.layer);
			if (!s.enabled)
				s.time = 0f;
			s.enabled = true;
			return s;
		}

		bool Busy(int layer)
		{
			if (states != null)
				foreach (AnimationState s in states.Values)
					if (s.layer == layer && s.Busy)
						return true;
			return false;
		}

		internal void Tick(float deltaTime)
		{
			if (!started) {
				started = true;
				if (playAutomatically && clip != null && !Busy(this[clip.name].layer))
					Play(clip.name);
			}
			if (states == null)
				return;
			foreach (AnimationState s in new List<AnimationState>(states.Values))
				s.Advance(deltaTime);
			if (queued != null && queued.Count > 0 && !Busy(this[queued[0].Key].layer)) {
				KeyValuePair<string, float> next = queued[0];
				queued.RemoveAt(0);
				FadeIn(next.Key, next.Value, false);
			}
		}
	}
}
