// Stand-in for the engine's assets and built-in parts: nothing is drawn, played or simulated;
// each part keeps the state the scripts set so the host can read it (see Host.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string textValue = "";
		public string text { get { return textValue; } }
	}

	public class Sprite : Object { }

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Font : Object { }

	public class Material : Object
	{
		public Color color;
	}

	public class AudioSource : Behaviour
	{
		[NonSerialized] internal static readonly List<AudioClip> oneShots = new List<AudioClip>();
		[NonSerialized] internal bool playing;

		public AudioClip clip;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { oneShots.Add(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { oneShots.Add(clip); }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] internal List<string> triggers = new List<string>();
		internal string state = "";

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetTrigger(string name) { triggers.Add(name); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public class Animation : Behaviour
	{
		[NonSerialized] internal List<string> played = new List<string>();
		public bool Play(string animation) { played.Add(animation); return true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component
	{
		[NonSerialized] internal bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Stop(bool withChildren)
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
				if (withChildren || p == this)
					p.playing = false;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}
}
