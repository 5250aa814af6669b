/*
 * Trims the UILabel on this object every frame: text of 10 or more characters becomes its first 9
 * followed by "...", a result that trimming again leaves unchanged.
 */
using UnityEngine;

public class LocalLabelWrap : MonoBehaviour {
	
	private Constant.PosterType posterType;
	public LocalPosterCtl mPosterControl;
	private int contentsMaxLength = 10;
	
	void Start () {
		posterType = mPosterControl.posterType;
	
	}
	
	void Update () {
		RestrictTextContent();
	}
	
	public void RestrictTextContent(){
		UILabel label=gameObject.GetComponent<UILabel>();
		string tempStr = label.text;
		string tempContent = string.Empty;
		if (tempStr.Length >= contentsMaxLength)
		{
			tempContent = tempStr.Substring(0, contentsMaxLength - 1);
			tempContent += "...";
			label.text = tempContent;
		}
		
	}
}
