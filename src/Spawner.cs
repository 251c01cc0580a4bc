using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Object pool for bullets and other short-lived objects. Spawn reuses an inactive instance of
/// the prefab, so its OnEnable runs again, and Destroy deactivates pooled objects instead of
/// destroying them.
/// </summary>
public static class Spawner {
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation){
		List<GameObject> pool;
		if (!pools.TryGetValue(prefab, out pool)) {
			pool = new List<GameObject>();
			pools[prefab] = pool;
		}
		// Instances destroyed with their scene drop out of the pool.
		pool.RemoveAll(obj => obj == null);
		foreach (GameObject obj in pool) {
			if (!obj.activeSelf) {
				obj.transform.position = position;
				obj.transform.rotation = rotation;
				obj.SetActive(true);
				return obj;
			}
		}
		GameObject created = (GameObject)Object.Instantiate(prefab, position, rotation);
		pool.Add(created);
		return created;
	}

	/// <summary>
	/// Objects that did not come from Spawn are destroyed as usual.
	/// </summary>
	public static void Destroy(GameObject obj){
		foreach (List<GameObject> pool in pools.Values) {
			if (pool.Contains(obj)) {
				obj.SetActive(false);
				return;
			}
		}
		Object.Destroy(obj);
	}
}
