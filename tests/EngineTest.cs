using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Engine state is static: one test at a time, each from a clean engine.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class EngineTest
{
	protected EngineTest ()
	{
		Engine.Reset ();
	}

	/// <summary>A live object named after its script, as a scene would hold it.</summary>
	protected static T Make<T> (string tag = "Untagged") where T : MonoBehaviour, new ()
	{
		return new GameObject (typeof (T).Name, tag).AddComponent<T> ();
	}

	protected static GameObject Prefab (string name, string tag = "Untagged")
	{
		return new GameObject (name, tag, true);
	}

	protected static List<GameObject> Live (string name)
	{
		return Engine.live.Where (o => o.name == name).ToList ();
	}

	protected static bool Alive (Component part)
	{
		return Engine.live.Contains (part.gameObject);
	}

	/// <summary>An object of that tag meets part, as the physics would report it; the frame ends.</summary>
	protected static GameObject Meet (Component part, string tag)
	{
		GameObject other = new GameObject (tag, tag);
		Engine.Trigger (part.gameObject, other);
		Engine.Step (0.02f);
		return other;
	}

	protected static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	protected static void RunUntil (Func<bool> done)
	{
		for (int frame = 0; !done (); frame++)
		{
			Assert.True (frame < 10000, "not reached in 200 s");
			Engine.Step (0.02f);
		}
	}
}
