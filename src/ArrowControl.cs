/*
 * Cycles this object's UISprite through five numbered sprite names every 0.3 seconds, starting as
 * soon as Start runs.
 */
using UnityEngine;

public class ArrowControl : MonoBehaviour
{
	private UISprite uiSprite;
	private int index=-1;
	// Use this for initialization
	void Start ()
	{
		uiSprite = gameObject.GetComponent<UISprite>();

		InvokeRepeating("ExchangeTexture",0f,0.3f);
	}

	void ExchangeTexture(){
		index = (index + 1)%5;
		string textureName = "prompt_arrow_"+index;

		uiSprite.spriteName = textureName;
	}
}
