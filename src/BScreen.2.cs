/*
 * Base for the screens that ScreenManager slides and fades. posStatus says whether a screen sits
 * in the upper or lower row, and the helpers start position or alpha tweens on currentObject.
 * SetPositonY keeps the object's current x and z.
 */
using UnityEngine;

public class BScreen : PicoElement {
	public PosStatus posStatus = PosStatus.UP;
	public bool isFirst = false;
	public ScreenType backFirstScreenID = ScreenType.VideoHomeScreen;


	protected Transform trans;
	public Transform Trans{
		get{
			if (!trans) trans = transform;
			return trans;
		}
	}

	public bool initialised = false;
	protected GameObject findObject;

	public void SetPositonY(float duration,float posY){
		TweenPosition.Begin (currentObject
			, duration, new Vector3 (currentObject.transform.localPosition.x, posY, currentObject.transform.localPosition.z));
	}

	public void SetPositon(float duration,Vector3 vec){
		TweenPosition.Begin (currentObject, duration, vec);
	}
		
	public void SetAlpha(float duration,float alpha){
		TweenAlpha.Begin (currentObject, duration, alpha);
	}

}
