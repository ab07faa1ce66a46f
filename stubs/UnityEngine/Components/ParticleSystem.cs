// Part of the UnityEngine stand-in: ParticleSystem. It keeps its modules' settings and its play
// state on game time (playing for its duration, alive until the last particle's lifetime ends);
// no particle is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

	public sealed class ParticleSystem : Component
	{
		[Serializable]
		public struct MinMaxCurve
		{
			public float constantMin, constantMax;
			public MinMaxCurve(float constant) { constantMin = constantMax = constant; }
			public MinMaxCurve(float min, float max) { constantMin = min; constantMax = max; }
			public float constant { get { return constantMax; } set { constantMin = constantMax = value; } }
			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
		}

		[Serializable]
		public struct MinMaxGradient
		{
			public Color colorMin, colorMax;
			public MinMaxGradient(Color color) { colorMin = colorMax = color; }
			public MinMaxGradient(Color min, Color max) { colorMin = min; colorMax = max; }
			public Color color { get { return colorMax; } set { colorMin = colorMax = value; } }
			public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
		}

		// The modules are views on their system: setting a property through a copy changes the system.
		public struct MainModule
		{
			readonly ParticleSystem s;
			internal MainModule(ParticleSystem s) { this.s = s; }
			public float duration { get { return s.m_Duration; } set { s.m_Duration = value; } }
			public bool loop { get { return s.m_Loop; } set { s.m_Loop = value; } }
			public bool playOnAwake { get { return s.m_PlayOnAwake; } set { s.m_PlayOnAwake = value; } }
			public MinMaxCurve startDelay { get { return s.m_StartDelay; } set { s.m_StartDelay = value; } }
			public MinMaxCurve startLifetime { get { return s.m_StartLifetime; } set { s.m_StartLifetime = value; } }
			public MinMaxCurve startSpeed { get { return s.m_StartSpeed; } set { s.m_StartSpeed = value; } }
			public MinMaxCurve startSize { get { return s.m_StartSize; } set { s.m_StartSize = value; } }
			public MinMaxGradient startColor { get { return s.m_StartColor; } set { s.m_StartColor = value; } }
			public float simulationSpeed { get { return s.m_SimulationSpeed; } set { s.m_SimulationSpeed = value; } }
			public int maxParticles { get { return s.m_MaxParticles; } set { s.m_MaxParticles = value; } }
		}

		public struct EmissionModule
		{
			readonly ParticleSystem s;
			internal EmissionModule(ParticleSystem s) { this.s = s; }
			public bool enabled { get { return s.m_EmissionEnabled; } set { s.m_EmissionEnabled = value; } }
			public MinMaxCurve rateOverTime { get { return s.m_RateOverTime; } set { s.m_RateOverTime = value; } }
		}

		float m_Duration = 5f, m_SimulationSpeed = 1f;
		bool m_Loop = true, m_PlayOnAwake = true, m_EmissionEnabled = true;
		int m_MaxParticles = 1000;
		MinMaxCurve m_StartDelay = 0f, m_StartLifetime = 5f, m_StartSpeed = 5f, m_StartSize = 1f, m_RateOverTime = 10f;
		MinMaxGradient m_StartColor = Color.white;
		[NonSerialized] bool playing, paused;
		[NonSerialized] float startTime, pausedAt, stoppedAt = float.NegativeInfinity;

		public MainModule main { get { return new MainModule(this); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }

		float Now { get { return Time.time; } }
		float Elapsed { get { return ((paused ? pausedAt : Now) - startTime) * m_SimulationSpeed; } }
		float EmitEnd { get { return m_StartDelay.constantMax + m_Duration; } }

		/// <summary>True from Play until Stop, or until the duration has passed when it does not loop.</summary>
		public bool isPlaying { get { return playing && (paused || m_Loop || Elapsed < EmitEnd); } }
		public bool isEmitting { get { return isPlaying && !paused && m_EmissionEnabled; } }
		public bool isPaused { get { return playing && paused; } }
		public bool isStopped { get { return !IsAlive(false); } }
		/// <summary>Particles alive now: none, as nothing is simulated.</summary>
		public int particleCount { get { return 0; } }
		public float time { get { return playing ? (m_Loop ? Elapsed % Math.Max(m_Duration, 1E-6f) : Math.Min(Elapsed, m_Duration)) : 0f; } }
		public float duration { get { return m_Duration; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				if (p.paused) { p.startTime += p.Now - p.pausedAt; p.paused = false; }
				else if (!p.isPlaying) { p.playing = true; p.startTime = p.Now; }
			}
		}
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren)
		{
			foreach (ParticleSystem p in Systems(withChildren))
				if (p.playing && !p.paused) { p.paused = true; p.pausedAt = p.Now; }
		}
		public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
		public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }
		/// <summary>Stops emitting; the particles already out live out their lifetime unless cleared.</summary>
		public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
		{
			foreach (ParticleSystem p in Systems(withChildren))
			{
				if (p.isPlaying) p.stoppedAt = stopBehavior == ParticleSystemStopBehavior.StopEmitting ? p.Now : float.NegativeInfinity;
				p.playing = false; p.paused = false;
			}
		}
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.stoppedAt = float.NegativeInfinity; }
		/// <summary>Emits count particles at once: they would live for the start lifetime.</summary>
		public void Emit(int count) { if (count > 0) stoppedAt = Math.Max(stoppedAt, Now); }

		/// <summary>True while it plays or while particles it sent out may still be alive.</summary>
		public bool IsAlive() { return IsAlive(true); }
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
