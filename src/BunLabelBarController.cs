/*
 * Singleton that spawns floating score labels and flying pet icons from two object pools. Both
 * methods map a screen position into this object's space through the parent anchor's UI camera and
 * then animate the clone. Score labels punch, fade and are destroyed after a delay that also
 * refreshes the score display, while pets are handed to PetFlyingLogic to fly to petTarget.
 */
using UnityEngine;
using System.Collections;

public class BunLabelBarController : MonoBehaviour {

	private static BunLabelBarController instance = null;
	public static BunLabelBarController Instance
	{
		get
		{
			return instance;
		}
	}

	public GameObject labelFontWithScore;
	public GameObject petPrefab;
	
	public GameObject petTarget; 
	
	private GameObjectPool poolLabelScore;
	private GameObjectPool poolPet;
	
	private UIAnchor myAnchor;
	
	void Awake()
	{
	    // A later copy removes only this component, not its GameObject, and returns before
	    // building pools.
	    if(instance != null && instance != this)
	    {
	        Destroy(this);
	        return;
	    }
	
	    instance = this;
		
		poolPet = new GameObjectPool(petPrefab, 5, null, true);
		poolLabelScore = new GameObjectPool(labelFontWithScore, 32, null, true);
	}
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}	
	
	public void AddScoreLabel(Vector3 pos, int score, int comboCount, bool isDoubled) {
		GameObject clone = poolLabelScore.Spawn(pos, Quaternion.identity);
		
		// A null spawn from the pool skips the label entirely.
		if(null == clone) {
			return;
		}		

        if(null == myAnchor)
        {
            myAnchor = this.gameObject.transform.parent.GetComponent<UIAnchor>();
        }
		// The screen point is placed at depth 831 in front of the UI camera, and the result plus
		// the fixed offsets becomes the clone's local position.
		Vector3 vScalePos = myAnchor.uiCamera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 831f));	
		
		clone.transform.parent = this.gameObject.transform;		
		clone.transform.localPosition = new Vector3(vScalePos.x+89, vScalePos.y+46,this.gameObject.transform.position.z);
		clone.transform.localRotation = Quaternion.identity;		
		clone.gameObject.transform.localScale = new Vector3(25f, 25f, 1f);
		
		UILabel targetLabel = clone.GetComponent<UILabel>();
		if(isDoubled)
		{
			// A doubled score shows half the value with X2; 40 points show as +20X2.
			targetLabel.text = "+"+ (score/2).ToString()+"X2";
		}else{
			targetLabel.text = "+" + score;
		}
		Vector3 originalPos = clone.transform.localPosition;

		
		iTweenExtensions.Init(clone);
		// Clears any tweens left on a reused clone before the new punch starts.
		iTween.Stop(clone.gameObject);

		float punchDuration = 0.5f;
		float alphaDuration = 0.6f;

		iTweenExtensions.PunchScale(clone, new Vector3(32f, 32f, 1f), punchDuration, 0.0f);
		clone.GetComponent<NGUIFadeTween>().FadeToTween(0.0f, alphaDuration, punchDuration);
		
		// The delay is 0.5 + 0.6 + 0.2 = 1.3 s: the punch and fade durations plus a margin.
		StartCoroutine(DestroyLabel(clone.gameObject, punchDuration + alphaDuration+ 0.2f));
	}
	
	/// <summary>
	/// Destroys the clone outright rather than returning it to the pool, then asks
	/// UserDataController to refresh the score info.
	/// </summary>
	private IEnumerator DestroyLabel(GameObject go, float delay) {
		yield return new WaitForSeconds(delay);
		
		GameObject.DestroyImmediate(go);
		
		UserDataController.Instance.UpdateScoreInfo();
	}
	
	public void PetFlyToTarget(Vector3 startPos) {
		GameObject clone = poolPet.Spawn(startPos, Quaternion.identity);
		
		if(null == clone) {
			return;
		}		
		
        if(null == myAnchor)
        {
            myAnchor = this.gameObject.transform.parent.GetComponent<UIAnchor>();
        }
		Vector3 vScalePos = myAnchor.uiCamera.ScreenToWorldPoint(new Vector3(startPos.x, startPos.y, 831f));
		
		clone.transform.parent = this.gameObject.transform;		
		clone.transform.localPosition = new Vector3(vScalePos.x+89, vScalePos.y+46,this.gameObject.transform.position.z);
		clone.transform.localRotation = Quaternion.identity;		
		clone.transform.localScale = new Vector3(50f, 50f, 1f);

		// Sends the pet to petTarget's world position, passing the UI camera's x and y with this
		// object's z as the second point.
		clone.GetComponent<PetFlyingLogic>().MoveToPosition(petTarget.transform.position, new Vector3(myAnchor.uiCamera.transform.position.x, myAnchor.uiCamera.transform.position.y, this.gameObject.transform.position.z));
	}
}
