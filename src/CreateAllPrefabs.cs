using UnityEngine;
public class CreateAllPrefabs : MonoBehaviour {
	public GameObject[] prefab;
	public static GameObject[] prefabs;
	/// <summary>
	/// Creates a network instance of each inspector entry and keeps the instances, switched off, in
	/// a static array so that Spawn can be called without an instance.
	/// </summary>
	void Start () {
		prefabs = new GameObject[prefab.Length];
		for (int i = 0; i < prefab.Length; i++) {
			prefabs[i] = prefab[i];
		}
		for (int i = 0; i < prefabs.Length; i++) {
			prefabs [i] = (GameObject)Network.Instantiate (prefabs [i], new Vector3 (0, 0, 0), Quaternion.identity, 0);
			prefabs [i].SetActive (false);
		}


	}
	/// <summary>
	/// Places and activates every instance of the prefab of that name. This throws if called before
	/// Start has filled prefabs.
	/// </summary>
	public static void Spawn(string Name,  Vector3 Pos, Quaternion rota){
		Debug.Log ("spawn");
		Debug.Log(Name + " :");
		for (int i = 0; i < prefabs.Length; i++) {
			Debug.Log(prefabs[i].name);
			if(prefabs[i].name == Name + "(Clone)"){
				prefabs[i].transform.position = Pos;
				prefabs[i].transform.rotation = rota;
				prefabs[i].SetActive(true);
			}
		}
	}
}
