/*
 * Holds a group of child objects. startBubble waits 0.2 s, shrinks this object to a thousandth of
 * its scale and activates every child, while Update destroys the object once no children remain.
 */
using UnityEngine;
using System.Collections;

public class BubbleAutoDestroyScript : MonoBehaviour {
	
	private bool isBubbleUp = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(this.gameObject.transform.childCount == 0) {
			GameObject.DestroyImmediate(this.gameObject);
		}
	}
	
	public IEnumerator startBubble() {
		isBubbleUp = true;
		yield return new WaitForSeconds (0.2f);
		this.transform.localScale = new Vector3(0.001f,0.001f,0.001f);
		for(int i = 0; i< this.gameObject.transform.childCount; i++) {
			this.gameObject.transform.GetChild(i).active = true;
		}
	}
}
