// Part of the UnityEngine stand-in: Animator and RuntimeAnimatorController. The animator keeps
// its parameters and the state last played; it moves nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public RuntimeAnimatorController() { name = ""; }
	}

	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

	public class AnimatorControllerParameter
	{
		public string name;
		public AnimatorControllerParameterType type;
		public float defaultFloat;
		public int defaultInt;
		public bool defaultBool;
	}

	public struct AnimatorStateInfo
	{
		readonly string name;
		internal AnimatorStateInfo(string name) { this.name = name; }
		public bool IsName(string name) { return this.name != null && (this.name == name || this.name.EndsWith("." + name)); }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		public bool applyRootMotion;
		[NonSerialized] Dictionary<string, bool> bools;
		[NonSerialized] Dictionary<string, float> floats;
		[NonSerialized] Dictionary<string, int> ints;
		[NonSerialized] HashSet<string> triggers;
		[NonSerialized] string state;

		Dictionary<string, bool> Bools { get { return bools ?? (bools = new Dictionary<string, bool>()); } }
		Dictionary<string, float> Floats { get { return floats ?? (floats = new Dictionary<string, float>()); } }
		Dictionary<string, int> Ints { get { return ints ?? (ints = new Dictionary<string, int>()); } }
		HashSet<string> Triggers { get { return triggers ?? (triggers = new HashSet<string>()); } }

		// Parameters never set read as false / 0, as a controller's defaults do.
		public void SetBool(string name, bool value) { Bools[name] = value; }
		public bool GetBool(string name) { bool v; return Bools.TryGetValue(name, out v) && v; }
		public void SetFloat(string name, float value) { Floats[name] = value; }
		public float GetFloat(string name) { float v; return Floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetInteger(string name, int value) { Ints[name] = value; }
		public int GetInteger(string name) { int v; return Ints.TryGetValue(name, out v) ? v : 0; }
		/// <summary>A trigger stays set until ResetTrigger (no transition consumes it here).</summary>
		public void SetTrigger(string name) { Triggers.Add(name); }
		public void ResetTrigger(string name) { Triggers.Remove(name); }

		/// <summary>
		/// The parameters this animator has. With no controller asset here, these are the ones the
		/// scripts have set so far (any other reads as false / 0 anyway).
		/// </summary>
		public AnimatorControllerParameter[] parameters
		{
			get
			{
				List<AnimatorControllerParameter> list = new List<AnimatorControllerParameter>();
				foreach (string n in Floats.Keys) list.Add(new AnimatorControllerParameter { name = n, type = AnimatorControllerParameterType.Float });
				foreach (string n in Ints.Keys) list.Add(new AnimatorControllerParameter { name = n, type = AnimatorControllerParameterType.Int });
				foreach (string n in Bools.Keys) list.Add(new AnimatorControllerParameter { name = n, type = AnimatorControllerParameterType.Bool });
				foreach (string n in Triggers) list.Add(new AnimatorControllerParameter { name = n, type = AnimatorControllerParameterType.Trigger });
				return list.ToArray();
			}
		}
		public int parameterCount { get { return parameters.Length; } }

		public void Play(string stateName) { state = stateName; }
		public void Play(string stateName, int layer) { state = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
		public void CrossFade(string stateName, float normalizedTransitionDuration) { state = stateName; }
		/// <summary>The state last started with Play or CrossFade.</summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }

		public void Rebind() { bools = null; floats = null; ints = null; triggers = null; state = null; }
	}
}
