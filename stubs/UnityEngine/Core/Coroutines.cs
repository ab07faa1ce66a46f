// Part of the UnityEngine stand-in (the engine can't run here): what a coroutine can yield.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Yield objects here are markers that EngineLoop tests by type; Coroutine keeps one run's
	/// state.
	/// </summary>
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly string methodName;
		internal readonly IEnumerator Root;
		internal object waitingFor;
		internal float resumeAt;
		internal bool waitEndOfFrame, done;
		internal int started = -1;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner; this.methodName = methodName; Root = routine;
			stack.Push(routine);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		/// <summary>
		/// Always false, unlike Unity, which keeps waiting for waitTime real seconds here;
		/// EngineLoop times this wait itself.
		/// </summary>
		public override bool keepWaiting { get { return false; } }
	}

	public class AsyncOperation : YieldInstruction
	{
		bool doneValue;
		public bool allowSceneActivation = true;
		public float progress { get { return doneValue ? 1f : 0.9f; } }
		public bool isDone { get { return doneValue; } }
		public event Action<AsyncOperation> completed;

		internal void Finish()
		{
			doneValue = true;
			if (completed != null) completed(this);
		}
	}
}
