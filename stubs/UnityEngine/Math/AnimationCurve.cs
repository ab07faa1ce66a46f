// Part of the UnityEngine stand-in: UnityEngine.AnimationCurve (the scripts only hold curves; none is evaluated).
using System;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		public AnimationCurve() { }
	}
}
