// Every test starts from a fresh engine, one at a time, since the engine's state is static.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
	protected EngineTest()
	{
		Host.Reset();
	}

	protected static GameObject Make(string name, GameObject parent = null, params Type[] parts)
	{
		return Scenes.Make(name, parent == null ? null : parent.transform, parts);
	}

	protected static T Part<T>(string name, GameObject parent = null) where T : Component
	{
		return Make(name, parent, typeof(T)).GetComponent<T>();
	}

	// Another object's collider touching this one, as the physics engine would report it.
	protected static Collider2D Other(string tag, string name = "other")
	{
		GameObject go = Make(name, null, typeof(Collider2D));
		go.tag = tag;
		return go.GetComponent<Collider2D>();
	}

	// A prefab asset with a tag to find its clones by, and the parts the scripts set on them.
	protected static GameObject Prefab(string name, string tag, params Type[] parts)
	{
		GameObject prefab = Host.Prefab(name);
		prefab.tag = tag;
		foreach (Type part in parts)
			prefab.AddComponent(part);
		return prefab;
	}

	protected static GameObject[] Tagged(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag);
	}

	// A contact that lasts, reported on every step.
	protected static void Stay(Component target, Collider2D other, float seconds)
	{
		for (int i = 0; i < Mathf.RoundToInt(seconds / Host.Step); i++)
		{
			target.SendMessage("OnTriggerStay2D", other);
			Host.Frame();
		}
	}

	// Sets a project class's static field back, as a fresh start of the game would have it.
	protected static void SetStatic(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
	}

	protected static T Field<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}
}
