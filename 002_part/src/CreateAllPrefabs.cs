using UnityEngine;
public class CreateAllPrefabs : MonoBehaviour {
	public GameObject[] prefab;
	public static GameObject[] prefabs;
	// Use this for initialization
	public CreateAllPrefabs () {
	
	}

	/// <summary>
	/// Copies the inspector list into a static array so that Spawn can be called without an
	/// instance.
	/// </summary>
	void Start () {
		prefabs = new GameObject[prefab.Length];
		for (int i = 0; i < prefab.Length; i++) {
			prefabs[i] = prefab[i];
		}
		for (int i = 0; i < prefabs.Length; i++) {
			Network.Instantiate (prefabs [i], new Vector3 (0, 0, 0), Quaternion.identity, 0);
			// Deactivates the prefab entries themselves, not the network instances created above.
			prefabs [i].SetActive (false);
		}


	}
	/// <summary>
	/// Activates every entry whose name matches. This throws if called before Start has filled
	/// prefabs.
	/// </summary>
	public static void Spawn(string Name,  Vector3 Pos, Quaternion rota){
		Debug.Log ("spawn");
		Debug.Log(Name + " :");
		for (int i = 0; i < prefabs.Length; i++) {
			Debug.Log(prefabs[i].name);
			if(prefabs[i].name == Name){
				prefabs[i].SetActive(true);
			}
		}
	}
}
