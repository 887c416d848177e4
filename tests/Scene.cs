using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Sets up what a scene would hold, for the tests: tagged objects, UI parts, colliders and
/// prefabs, on an empty engine with empty PlayerPrefs.
/// </summary>
public static partial class Scene
{
	/// <summary>Empties the engine and PlayerPrefs, with a fixed random seed.</summary>
	public static void New()
	{
		Server();
		Engine.Reset();
		PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
	}

	public static GameObject Obj(string name, string tag = "Untagged", params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.tag = tag;
		return go;
	}

	public static GameObject Child(GameObject parent, string name, string tag = "Untagged", params Type[] components)
	{
		GameObject go = Obj(name, tag, components);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	public static T At<T>(this T c, float x, float y, float z) where T : Component
	{
		c.transform.position = new Vector3(x, y, z);
		return c;
	}

	public static Text Text(string tag) { return Obj(tag, tag, typeof(Text)).GetComponent<Text>(); }

	/// <summary>A solid ground box whose top is at y 0.</summary>
	public static BoxCollider Ground()
	{
		BoxCollider b = Obj("Ground", "Ground", typeof(BoxCollider)).GetComponent<BoxCollider>();
		b.size = new Vector3(500, 2, 500);
		b.transform.position = new Vector3(0, -1, 0);
		return b;
	}

	/// <summary>A prefab: taken out of the scene once set up.</summary>
	public static GameObject Prefab(string name, string tag, params Type[] components)
	{
		return Engine.Prefab(Obj(name, tag, components));
	}
}
