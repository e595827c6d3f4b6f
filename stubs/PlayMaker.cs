// Stand-in for PlayMaker, the engine plug-in that runs the tutorial's state machine (not rebuilt):
// its global variables, kept by name.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class FsmFloat
	{
		public float Value;
	}

	public class FsmVector3
	{
		public Vector3 Value;
	}

	public class FsmVariables
	{
		public static FsmVariables GlobalVariables = new FsmVariables();

		Dictionary<string, FsmFloat> floats = new Dictionary<string, FsmFloat>();
		Dictionary<string, FsmVector3> vectoren = new Dictionary<string, FsmVector3>();

		public FsmFloat GetFsmFloat(string name)
		{
			if (!floats.ContainsKey(name)) floats[name] = new FsmFloat();
			return floats[name];
		}

		public FsmVector3 GetFsmVector3(string name)
		{
			if (!vectoren.ContainsKey(name)) vectoren[name] = new FsmVector3();
			return vectoren[name];
		}
	}
}
