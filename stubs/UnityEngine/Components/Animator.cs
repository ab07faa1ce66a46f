// Part of the UnityEngine stand-in: Animator. The animator keeps its parameters; it moves nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }

	public class AnimatorControllerParameter
	{
		public string name;
		public AnimatorControllerParameterType type;
	}

	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, bool> bools;
		[NonSerialized] Dictionary<string, float> floats;
		[NonSerialized] Dictionary<string, int> ints;
		[NonSerialized] HashSet<string> triggers;

		Dictionary<string, bool> Bools { get { return bools ?? (bools = new Dictionary<string, bool>()); } }
		Dictionary<string, float> Floats { get { return floats ?? (floats = new Dictionary<string, float>()); } }
		Dictionary<string, int> Ints { get { return ints ?? (ints = new Dictionary<string, int>()); } }
		HashSet<string> Triggers { get { return triggers ?? (triggers = new HashSet<string>()); } }

		// Parameters never set read as false / 0, as a controller's defaults do.
		public void SetBool(string name, bool value) { Bools[name] = value; }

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
	}
}
