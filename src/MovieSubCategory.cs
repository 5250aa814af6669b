/*
 * A sub-category menu entry made of a label and a toggle. A press selects the entry, writes its
 * Index into the shared MovieData, notifies listeners of the static onMovieSubCategoryChange event
 * and sends a click event naming the first and second level. Hover nudges the label only while the
 * entry is not selected, and toggle changes recolor it.
 */
using System;
using UnityEngine;

public class MovieSubCategory : MonoBehaviour
{
	public UILabel mName;
	public UIToggle mToggle;
	/// <summary>
	/// Static, so one subscriber hears presses from every instance.
	/// </summary>
	public static Action<MovieSubCategory> onMovieSubCategoryChange;
	public int Index;
	public string Cid
	{
		get;
		set;
	}
	public string SubCid
	{
		get;
		set;
	}
	void Awake()
	{

		UIEventListener.Get(base.gameObject).onPress = new UIEventListener.BoolDelegate(this.onPress);
		UIEventListener.Get(base.gameObject).onHover = new UIEventListener.BoolDelegate(this.onHover);
		this.mToggle.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.OnChange)));
	}

	public void SetName(string value)
	{
		this.mName.text = value;
	}
	public void SetSelect(bool bl)
	{
		this.mToggle.value = bl;
		if (bl) {
			MovieData instance = SingletonForInstance<MovieData>.Instance;
			// Only selecting writes the index; deselecting leaves the stored Sub_index as it was.
			instance._CatorygData.Sub_index = Index;
		}
	}
	private void onHover(GameObject go, bool state)
	{
		if (!this.mToggle.value)
		{
			mName.transform.localPosition = state ? new Vector3(0, 00, -20) : Vector3.zero;
		}
	}

	public void onPress(GameObject go, bool state)
	{
		if (state)
		{
			// The reset to 0 is at once replaced by this entry's Index inside SetSelect(true).
			SingletonForInstance<MovieData>.Instance._CatorygData.Sub_index = 0;
			SetSelect(true);
			if (MovieSubCategory.onMovieSubCategoryChange != null)
			{
				MovieSubCategory.onMovieSubCategoryChange(this);
			}
			//埋点
			SingleTon<BigDataManager>.Instance.NestAgent("clickMenulist", "second", new string[]
		               {
								"firstLevel",SingletonForInstance<MovieData>.Instance.Mcategory.mName.text,
								"secondLevel",mName.text,
							   });
		}
	}

	private void OnChange()
	{
		// Selected entries are tinted cyan and unselected ones are white.
		this.mName.color = this.mToggle.value ? new Color(0.3019608f, 0.80784315f, 0.85490197f) : Color.white;
	}
}
