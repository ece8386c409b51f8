using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Clones of a prefab, made ahead and handed out while they are not in use. A clone that is
/// hidden again is free; one that is destroyed leaves the pool.
/// </summary>
public class GameObjectPool {
	private GameObject prefab;
	private Transform parent;
	private bool canGrow;
	private List<GameObject> clones = new List<GameObject>();

	public GameObjectPool(GameObject prefab, int count, Transform parent, bool canGrow) {
		this.prefab = prefab;
		this.parent = parent;
		this.canGrow = canGrow;
		for(int i = 0; i < count; i++) {
			clones.Add(NewClone());
		}
	}

	private GameObject NewClone() {
		GameObject clone = (GameObject)Object.Instantiate(prefab);
		clone.transform.parent = parent;
		clone.SetActive(false);
		return clone;
	}

	// A free clone at that place, or null when none is free and the pool may not grow.
	public GameObject Spawn(Vector3 position, Quaternion rotation) {
		clones.RemoveAll(clone => clone == null);
		GameObject free = clones.Find(clone => !clone.activeSelf);
		if(null == free) {
			if(!canGrow) {
				return null;
			}
			free = NewClone();
			clones.Add(free);
		}
		free.transform.position = position;
		free.transform.localRotation = rotation;
		free.SetActive(true);
		return free;
	}
}
