// The host side of the stand-in engine: what the engine itself would do around the scripts.
// The example and the tests use it to run frames, hold keys, click, build scenes by name,
// deliver pointer and network events, and read what the scripts did.
using System;
using System.Collections.Generic;
using System.Linq;
using MadLevelManager;
using Reign;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Host
	{
		public const float Step = 0.02f;

		// Clears every piece of engine state, as a fresh start of the program would.
		public static void Reset()
		{
			Engine.Reset();
			Input.Reset();
			Network.Reset();
			MasterServer.Reset();
			PlayerPrefs.DeleteAll();
			Debug.errors.Clear();
			AudioSource.oneShots.Clear();
			Application.urls.Clear();
			Application.quit = false;
			Application.loadedLevelName = "";
			GUI.click = null;
			GUI.Begin();
			Time.timeScale = 1f;
			Random.source = new System.Random(1);
			MadLevel.arguments = null;
			MadLevel.currentLevelName = null;
			MadLevelProfile.completed.Clear();
			AdManager.made.Clear();
		}

		public static void Frame() { Engine.RunFrame(Step); }

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step); i++)
				Frame();
		}

		public static void Hold(KeyCode key)
		{
			if (Input.held.Add(key))
				Input.pressed.Add(key);
		}

		public static void Release(KeyCode key)
		{
			if (Input.held.Remove(key))
				Input.released.Add(key);
		}

		// Holds a key for one frame.
		public static void Tap(KeyCode key)
		{
			Hold(key);
			Frame();
			Release(key);
		}

		public static void ClickGui(string text) { GUI.click = text; }
		public static List<string> GuiButtons { get { return GUI.buttons; } }
		public static List<string> GuiLabels { get { return GUI.labels; } }

		public static void PointerDown(GameObject target)
		{
			foreach (IPointerDownHandler h in target.components.OfType<IPointerDownHandler>().ToArray())
				h.OnPointerDown(new PointerEventData());
		}

		// The builder runs whenever Application.LoadLevel loads that scene.
		public static void Scene(string name, Action build) { Engine.scenes[name] = build; }

		// An object outside the scene, as a prefab asset is: only its clones run.
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static T Asset<T>(string name) where T : Object
		{
			var asset = (T)Activator.CreateInstance(typeof(T), true);
			asset.name = name;
			return asset;
		}

		public static TextAsset Text(string name, string text)
		{
			TextAsset asset = Asset<TextAsset>(name);
			asset.textValue = text;
			return asset;
		}

		public static void SetAnimatorState(Animator animator, string state) { animator.state = state; }
		public static List<string> Triggers(Animator animator) { return animator.triggers; }
		public static List<string> Played(Animation animation) { return animation.played; }
		public static List<AudioClip> OneShots { get { return AudioSource.oneShots; } }
		public static List<string> Errors { get { return Debug.errors; } }
		public static List<string> OpenedUrls { get { return Application.urls; } }
		public static bool QuitCalled { get { return Application.quit; } }
		public static bool LevelCompleted(string level) { bool done; return MadLevelProfile.completed.TryGetValue(level, out done) && done; }
		public static List<Ad> Ads { get { return AdManager.made; } }

		// Network: another peer's copy of a view, players joining and leaving this server, the game
		// this peer joined, buffered calls, and a view's state carried by a BitStream.
		public static void SetRemote(NetworkView view) { view.remote = true; }
		public static void PlayerConnected() { Engine.Broadcast("OnPlayerConnected"); }
		public static void PlayerDisconnected() { Engine.Broadcast("OnPlayerDisconnected"); }
		public static string JoinedGame { get { return Network.joined; } }
		// What another peer's copy of a view receives: the calls buffered by this one, run there.
		public static void DeliverBuffered(NetworkView from, NetworkView copy)
		{
			foreach (BufferedRPC call in Network.buffered.Where(b => b.view.id == from.viewID.id).ToArray())
				copy.Run(call.name, call.args);
		}

		public static BitStream WriteState(NetworkView view)
		{
			var stream = new BitStream { writing = true };
			Serialize(view, stream);
			return stream;
		}

		public static void ReadState(NetworkView view, BitStream stream)
		{
			var reading = new BitStream();
			reading.values.AddRange(stream.values);
			Serialize(view, reading);
		}

		static void Serialize(NetworkView view, BitStream stream)
		{
			var observed = view.observed as MonoBehaviour;
			foreach (MonoBehaviour mb in observed != null ? new[] { observed } : view.gameObject.components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(mb, "OnSerializeNetworkView", stream);
		}
	}
}
