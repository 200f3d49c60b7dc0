// Stand-in for the Unity engine: sound, animation, renderers and particles. Nothing is heard or
// drawn; each component holds its state.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default, Once, Loop }

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("sound " + clip.name + " at " + volume);
		}

		internal override string Shown()
		{
			return isPlaying ? "audio " + name + " " + volume : null;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		// The host adds the clips that a designer gave the object.
		public void AddClip(string clipName)
		{
			states[clipName] = new AnimationState();
		}

		public AnimationState this[string clipName] { get { return states.GetValueOrDefault(clipName); } }

		public bool Play(string clipName)
		{
			if (!states.ContainsKey(clipName))
				return false;
			playing = clipName;
			return true;
		}

		/// <summary>
		/// Stays true for the last clip played with no end, unlike Unity, where a clip that is not
		/// looping stops playing when it finishes.
		/// </summary>
		public bool IsPlaying(string clipName)
		{
			return playing == clipName;
		}

		internal override Component Copy()
		{
			Animation copy = (Animation)base.Copy();
			copy.states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> state in states)
				copy.states[state.Key] = new AnimationState { speed = state.Value.speed, wrapMode = state.Value.wrapMode };
			return copy;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;

		internal override string Shown()
		{
			return enabled ? "shown " + name : null;
		}
	}

	public class ParticleEmitter : Component
	{
	}
}
