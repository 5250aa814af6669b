/*
 * Marks the item as selected by toggling its select box, and mirrors Title into a child UILabel.
 */
using UnityEngine;

public class ArtItem : MonoBehaviour {

	public GameObject mSelectBox;
	public int Index {
		get;
		set;
	}
	private string mTitle;
	public string Title {
		get { return mTitle; }
		set { 
			mTitle = value; 
			GetComponentInChildren<UILabel> ().text = value; 
		}
	}

	public void SetSelect(bool value)
	{
		mSelectBox.SetActive (value);
	}
}
