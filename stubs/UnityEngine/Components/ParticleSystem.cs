// Part of the UnityEngine stand-in: ParticleSystem. It keeps its modules' settings and its play
// state on game time (playing for its duration, alive until the last particle's lifetime ends);
// no particle is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		[Serializable]
		public struct MinMaxCurve
		{
			public float constantMin, constantMax;
			public MinMaxCurve(float constant) { constantMin = constantMax = constant; }
			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
		}

		// The modules are views on their system: setting a property through a copy changes the system.
		public struct MainModule
		{
			readonly ParticleSystem s;
			internal MainModule(ParticleSystem s) { this.s = s; }
			public float duration { get { return s.m_Duration; } set { s.m_Duration = value; } }
			public bool loop { get { return s.m_Loop; } set { s.m_Loop = value; } }
			public MinMaxCurve startLifetime { get { return s.m_StartLifetime; } set { s.m_StartLifetime = value; } }
		}

		public struct EmissionModule
		{
			readonly ParticleSystem s;
			internal EmissionModule(ParticleSystem s) { this.s = s; }
			public bool enabled { get { return s.m_EmissionEnabled; } set { s.m_EmissionEnabled = value; } }
		}

		float m_Duration = 5f, m_SimulationSpeed = 1f;
		bool m_Loop = true, m_EmissionEnabled = true;
		MinMaxCurve m_StartDelay = 0f, m_StartLifetime = 5f;
		[NonSerialized] bool playing, paused;
		[NonSerialized] float startTime, pausedAt, stoppedAt = float.NegativeInfinity;

		public MainModule main { get { return new MainModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }

		float Now { get { return Time.time; } }
		float Elapsed { get { return ((paused ? pausedAt : Now) - startTime) * m_SimulationSpeed; } }
		float EmitEnd { get { return m_StartDelay.constantMax + m_Duration; } }

		/// <summary>True from Play until Stop, or until the duration has passed when it does not loop.</summary>
		public bool isPlaying { get { return playing && (paused || m_Loop || Elapsed < EmitEnd); } }

		public bool IsAlive(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				float life = p.m_StartLifetime.constantMax;
				if (p.isPlaying || p.Now - p.stoppedAt < life) return true;
				if (p.playing && !p.m_Loop && p.Elapsed < p.EmitEnd + life) return true;
			}
			return false;
		}

		IEnumerable<ParticleSystem> Systems(bool withChildren)
		{
			if (!withChildren) return new[] { this };
			return GetComponentsInChildren<ParticleSystem>(true);
		}
	}
}
