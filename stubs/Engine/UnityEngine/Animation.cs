// Stand-in for Unity's animation and particle components: Animation/AnimationState/AnimationClip, Animator,
// ParticleSystem, ParticleEmitter. Nothing moves or emits; each keeps its flags (playing, emitting).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
	}

	public sealed class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		public string name { get; internal set; }
		public bool enabled { get; set; }
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		AnimationClip m_Clip;

		public bool playAutomatically { get; set; } = true;

		public AnimationClip clip
		{
			get { return m_Clip; }
			set
			{
				m_Clip = value;
				if (value != null && this[value.name] == null)
				{
					AnimationState s = new AnimationState();
					s.clip = value;
					s.name = value.name;
					m_States[s.name] = s;
				}
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				return name != null && m_States.TryGetValue(name, out s) ? s : null;
			}
		}

		public bool Play()
		{
			return m_Clip != null && Play(m_Clip.name);
		}

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null)
			{
				// A name with no state only returns false here; Unity's Animation.Play also logs
				// an error that the state could not be found.
				return false;
			}
			Stop();
			s.enabled = true;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in m_States.Values)
			{
				s.enabled = false;
			}
		}
	}

	public class Animator : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
		public float startDelay { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { SetPlaying(true, withChildren); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { SetPlaying(false, withChildren); }

		void SetPlaying(bool playing, bool withChildren)
		{
			isPlaying = playing;
			if (withChildren)
			{
				foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
				{
					p.isPlaying = playing;
				}
			}
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
	}
}
