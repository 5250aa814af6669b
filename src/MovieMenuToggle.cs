/*
 * Holds the document model that a menu toggle stands for and writes text to its label.
 */
using UnityEngine;

public class MovieMenuToggle : MonoBehaviour {
	public UILabel mLable;
	
	private DocumentModel mDocmentModel;
	
	public DocumentModel MDocmentModel {
		set {
			mDocmentModel = value;
		}
		get {
			return mDocmentModel;
		}
	}
	void Start () {
	
	}
	
	public void setText(string text) {
		mLable.text = text;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
