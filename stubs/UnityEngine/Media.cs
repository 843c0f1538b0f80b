// Stand-in for the Unity engine: Animation, AudioSource, ParticleSystem, Light and TextMesh.
// Nothing is drawn or heard: clips only keep time, and a sound prints "[audio] CLIPNAME".
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A placeholder clip: a name and a length.</summary>
	public class AnimationClip : Object
	{
		public float length;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1;
		public float time;
		internal bool playing;
	}

	public class Animation : Component, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, length = clip.length });
		}

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }

		public bool isPlaying { get { return states.Any(s => s.playing); } }

		/// <summary>Plays the default (first) clip.</summary>
		public bool Play() { return states.Count > 0 && Play(states[0].name); }

		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			Stop();
			state.playing = true;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in states) { s.playing = false; s.time = 0; }
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Where(s => s.playing))
			{
				s.time += dt * s.speed;
				if (s.time >= s.length) s.playing = false;
			}
		}

		internal override void OnCloned()
		{
			states = states.Select(s => new AnimationState { name = s.name, length = s.length, speed = s.speed }).ToList();
		}

		/// <summary>
		/// This stub's ToString lists each state's name, with a star on those playing, where
		/// Unity's gives the object's name and type.
		/// </summary>
		public override string ToString()
		{
			return string.Join(" ", states.Select(s => s.name + (s.playing ? "*" : "")));
		}
	}

	/// <summary>A placeholder clip: a name and a length.</summary>
	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Engine.Out.WriteLine("[audio] " + clip.name); }
		/// <summary>
		/// Stop does nothing in this stub, while Unity's AudioSource.Stop stops the sound the
		/// source is playing.
		/// </summary>
		public void Stop() { }
	}

	/// <summary>Keeps time while playing and stops by itself after its duration.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool playOnAwake = true;
		float time;
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			if (!playing && time >= duration) time = 0;
			playing = true;
		}

		public void Pause() { playing = false; }

		public void Stop()
		{
			playing = false;
			time = 0;
		}

		internal override void OnAwake() { if (playOnAwake) Play(); }

		internal void Advance(float dt)
		{
			if (!playing) return;
			time += dt;
			if (time >= duration) playing = false;
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
