/*
 * Draws one icon with a face sprite, an expression sprite and a number label. SetBunType picks the
 * face from bunType according to imageType, and for imageType 0 also sets the matching expression.
 * NumberCount keeps the label in step and starts or stops a blinking frame as the count reaches or
 * leaves 1. Child objects are found by name the first time they are needed.
 */
using UnityEngine;

public class BunIconController : MonoBehaviour {

	public int numberCount;
	public int bunType;
	public int imageType;
	
	
	private int expressionType;
	
	protected UISprite spriteFace;
	protected UISprite spriteExpr;
	protected UILabel labelNumber;
	private Color baseColorFrame;
	
	private bool isBlinked;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start () {
		isBlinked = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Set the count through this property rather than the public field, because writing the field
	/// changes neither the label nor the blink state.
	/// </summary>
	public int NumberCount {
		get{ return numberCount; }
		set {
			if(null == labelNumber) {
				GameObject goLabelNumber = this.gameObject.transform.Find("LabelNumber").gameObject;
				if(null != goLabelNumber) 
				{
					labelNumber = goLabelNumber.GetComponent<UILabel>();
				}				
			}
			
			// Blinking starts on a change to exactly 1 and stops when the count leaves 1.
			if(numberCount == 1 && value != 1) {//on to off
				this.StopBlinkFrame();
			} else if(numberCount != 1 && value == 1) {//off to on
				this.StartBlinkFrame();
			} else {
				//do nothing
			}
			
			numberCount = value;
			if(null != labelNumber)
			{
				labelNumber.text = ""+numberCount;
			}
		}
	}
	
	public bool IsBlink {
		get{ return isBlinked; }
	}
	
	/// <summary>
	/// iTween.Stop halts every iTween on this object, and the frame then gets back the colour saved
	/// when blinking started.
	/// </summary>
	public void StopBlinkFrame() {
		if(!isBlinked) return;
		
		iTween.Stop(this.gameObject);
		GameObject goFrame = this.gameObject.transform.Find("SlicedSpritePanel").gameObject;
		goFrame.GetComponent<UISlicedSprite>().color = baseColorFrame;
		
		isBlinked = false;
	}
	
	public void StartBlinkFrame() {
		// The guard keeps a second start from saving a mid-blink colour as the one to restore.
		if(isBlinked) return;
		
		GameObject goFrame = this.gameObject.transform.Find("SlicedSpritePanel").gameObject;
		baseColorFrame = goFrame.GetComponent<UISlicedSprite>().color;
		
		Color startColor = new Color(255f/255f,   0f/255f, 255f/255f, 255f/255f);
		Color endColor   = new Color(255f/255f, 255f/255f, 255f/255f, 255f/255f);
		// Ping-pongs linearly between (1,0,1,1) and white every 0.165 s, with iTween calling
		// SetSpriteColor by name on each update.
		iTween.ValueTo (this.gameObject, iTween.Hash (
			"Time", .165f,
			"From", startColor,
			"To", endColor,
			"LoopType", iTween.LoopType.pingPong,
			"EaseType", iTween.EaseType.linear,
			"onUpdate", "SetSpriteColor"));

		isBlinked = true;
	}
	
	private void SetSpriteColor(Color newColor) {
		this.gameObject.transform.Find("SlicedSpritePanel").GetComponent<UISlicedSprite>().color = newColor;
	}
	
	/// <summary>
	/// For imageType 0, t = 2 gives sprite "bun-C" and expression 11, shown as "expression-L-0",
	/// and any unlisted t uses expression 5. For imageType 1 the sprite is "shape" plus t, tinted
	/// by t, and unlisted values share the last colour. Other imageType values only store bunType.
	/// </summary>
	public void SetBunType(int t) {
		if(null == spriteFace) spriteFace = this.gameObject.transform.Find("SpriteFace").GetComponent<UISprite>();
		
		bunType = t;
		
		if(imageType == 0)
		{
			spriteFace.spriteName = "bun-" + (char)('A' + bunType);
			
			switch(t) {
			case 0: expressionType = 3; break;
			case 1: expressionType = 6; break;
			case 2: expressionType = 11; break;
			case 3: expressionType = 7; break;
			case 4: expressionType = 4; break;
			case 5: expressionType = 9; break;
			case 6: expressionType = 12; break;
			case 7: expressionType = 10; break;
			case 8: expressionType = 1; break;
			case 9:
			default: expressionType = 5; break;
			}
			
			this.SetExpressionType(expressionType);
		}
		else if(imageType == 1)
		{
			spriteFace.spriteName = "shape"+t;
			
			switch(t) {
			case 0: spriteFace.color = new Color( 1f , 0.65f,0f , 1f); break;
			case 1: spriteFace.color = new Color(0.847f,0,1 , 1f); break;
			case 2: spriteFace.color = new Color(0, 0.243f,1 , 1f); break;
			case 3: spriteFace.color = new Color(0.863f,0,0 , 1f); break;
			case 4: spriteFace.color = new Color(0.337f,1,0 , 1f); break;
			case 5: spriteFace.color = new Color(0, 1 , 1 , 1f); break;
			case 6: spriteFace.color = new Color(1, 0.412f,0.412f , 1f); break;
			case 7: spriteFace.color = new Color(1, 0,0.431f , 1f); break;
			case 8: spriteFace.color = new Color(1, 0.9921f,0.3921f , 1f); break;
			case 9: spriteFace.color = new Color(0.784f,1,1 , 1f); break;
			case 10: spriteFace.color = new Color(0.0235f, 0.455f, 0f , 1f); break;
			case 11: spriteFace.color = new Color(1,  0.49f, 0, 1f); break;
			case 12: 
			default: spriteFace.color = new Color(0.0784f,0.0784f,1,1f); break;
			}
		}
	}
	
	/// <summary>
	/// The letter is 'A' plus t, so t = 3 gives "expression-D-0".
	/// </summary>
	public void SetExpressionType(int t) {
		if(null == spriteExpr) spriteExpr = this.gameObject.transform.Find("SpriteExp").GetComponent<UISprite>();
		
		spriteExpr.spriteName = "expression-" + (char)('A' + t) + "-0";
	}

}
