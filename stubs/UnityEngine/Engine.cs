// Stand-in for the engine's player loop: the scene's objects, script messages, Invoke,
// coroutines, end-of-frame destruction and level loading. Host.cs drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	internal sealed class InvokeCall
	{
		internal MonoBehaviour owner;
		internal string method;
		internal double due;
		internal float repeat;
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// Levels asked for while one loads, loaded one after another once it has finished.
		static readonly Queue<string> levels = new Queue<string>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		internal static double now;
		internal static int frame;
		internal static int lastViewID;

		internal static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			routines.Clear();
			scenes.Clear();
			levels.Clear();
			now = 0;
			frame = 0;
		}

		static MethodInfo[] Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
				methods[key] = found = list.ToArray();
			}
			return found;
		}

		internal static bool Has(MonoBehaviour mb, string name) { return Find(mb.GetType(), name).Length > 0; }

		// Calls a message with or without its parameter; a coroutine message starts as one.
		internal static object Call(MonoBehaviour mb, string name, object arg, bool wantRoutine = false)
		{
			MethodInfo[] found = Find(mb.GetType(), name);
			if (found.Length == 0)
				return null;
			MethodInfo m = found.FirstOrDefault(x => x.GetParameters().Length == (arg == null ? 0 : 1)) ?? found[0];
			object[] args = m.GetParameters().Select((p, i) => i == 0 && arg != null ? arg
				: p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
			object result = Invoke(m, mb, args);
			if (!wantRoutine && result is IEnumerator)
				StartRoutine(mb, (IEnumerator)result);
			return result;
		}

		internal static object Invoke(MethodInfo m, object target, object[] args)
		{
			// An exception from a script message is rethrown with its own stack trace, which ends
			// the frame or load in progress; Unity logs it and goes on with the other scripts.
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken)
				return;
			mb.awoken = true;
			Call(mb, "Awake", null);
			if (mb.enabledValue && !mb.destroyed && mb.go.live)
				Call(mb, "OnEnable", null);
		}

		internal static void Activate(GameObject root)
		{
			foreach (GameObject go in GameObject.Tree(root, true).ToArray())
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!go.live)
						break;
					if (!mb.awoken)
						Wake(mb);
					else if (mb.enabledValue)
						Call(mb, "OnEnable", null);
				}
		}

		internal static void Deactivate(GameObject[] wasLive)
		{
			foreach (GameObject go in wasLive)
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				{
					routines.RemoveAll(r => r.owner == mb);
					if (mb.awoken && mb.enabledValue)
						Call(mb, "OnDisable", null);
				}
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
		{
			if (!Has(mb, name))
			{
				Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			invokes.Add(new InvokeCall { owner = mb, method = name, due = now + time, repeat = repeat });
		}

		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine)
		{
			var co = new Coroutine { owner = mb };
			if (routine == null)
				return co;
			co.stack.Push(routine);
			routines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				if (!top.MoveNext())
				{
					co.stack.Pop();
					continue;
				}
				object y = top.Current;
				co.frame = frame;
				co.endOfFrame = y is WaitForEndOfFrame;
				co.resumeAt = y is WaitForSeconds ? now + ((WaitForSeconds)y).seconds : now;
				if (y is IEnumerator)
				{
					co.stack.Push((IEnumerator)y);
					continue;
				}
				return;
			}
			co.done = true;
			routines.Remove(co);
		}

		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.go.live; }

		internal static void RunFrame(float dt)
		{
			frame++;
			now = Math.Round(now + dt * Time.timeScale, 9);
			Time.deltaTime = dt * Time.timeScale;
			Input.NextFrame();
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && mb.enabledValue && Alive(mb))
				{
					mb.started = true;
					Call(mb, "Start", null);
				}
			// FixedUpdate runs exactly once a frame, before Update; Unity runs it zero or more
			// times a frame at its fixed timestep.
			Pass("FixedUpdate");
			Pass("Update");
			foreach (InvokeCall call in invokes.ToArray())
			{
				if (call.due > now || !invokes.Contains(call))
					continue;
				if (call.repeat > 0f)
					call.due += call.repeat;
				else
					invokes.Remove(call);
				if (!call.owner.destroyed)
					Call(call.owner, call.method, null);
			}
			foreach (Coroutine co in routines.ToArray())
				if (!co.done && !co.endOfFrame && co.frame < frame && co.resumeAt <= now && routines.Contains(co))
					Step(co);
			GUI.Begin();
			Pass("OnGUI");
			foreach (Coroutine co in routines.ToArray())
				if (!co.done && co.endOfFrame && routines.Contains(co))
					Step(co);
			foreach (KeyValuePair<Object, double> entry in destroyQueue.ToArray())
				if (entry.Value <= now)
				{
					destroyQueue.Remove(entry);
					DestroyNow(entry.Key);
				}
		}

		static void Pass(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.enabledValue && Alive(mb))
					Call(mb, message, null);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			var comp = obj as Component;
			if (comp != null)
			{
				Drop(comp, comp.go.live);
				comp.go.components.Remove(comp);
				return;
			}
			var root = (GameObject)obj;
			GameObject[] tree = GameObject.Tree(root, false).ToArray();
			bool[] wasLive = tree.Select(go => go.live).ToArray();
			if (root.transform.parent != null)
				root.transform.parent.children.Remove(root.transform);
			foreach (GameObject go in tree)
			{
				go.destroyed = true;
				objects.Remove(go);
			}
			for (int i = 0; i < tree.Length; i++)
				foreach (Component c in tree[i].components.ToArray())
					Drop(c, wasLive[i]);
		}

		static void Drop(Component c, bool live)
		{
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.awoken && mb.enabledValue && live)
					Call(mb, "OnDisable", null);
				if (mb.awoken)
					Call(mb, "OnDestroy", null);
				routines.RemoveAll(r => r.owner == mb);
				invokes.RemoveAll(i => i.owner == mb);
				behaviours.Remove(mb);
			}
			c.destroyed = true;
		}

		/// <summary>
		/// The level loads within this call, so the old roots are gone and the new scene is built
		/// before it returns; Unity defers the load to the end of the frame.
		/// </summary>
		internal static void LoadLevel(string name)
		{
			levels.Enqueue(name);
			if (levels.Count > 1)
				return;
			while (levels.Count > 0)
			{
				name = levels.Peek();
				Application.loadedLevelName = name;
				foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToArray())
					DestroyNow(go);
				Action build;
				if (scenes.TryGetValue(name, out build))
					build();
				// OnLevelWasLoaded goes only to objects kept on load and their children; Unity
				// also sends it to the newly loaded scene's objects.
				foreach (GameObject go in objects.Where(o => o.keptOnLoad).ToArray())
					foreach (GameObject child in GameObject.Tree(go, true).ToArray())
						child.SendMessage("OnLevelWasLoaded", null);
				levels.Dequeue();
			}
		}

		internal static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (Alive(mb))
					Call(mb, message, null);
		}
	}
}
