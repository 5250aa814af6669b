/*
 * Reports hover on the side bar background to its LocalPosterCtl, keeping the poster highlighted
 * while the pointer rests there; clicks do nothing.
 */
using DG.Tweening;
using UnityEngine;

public class LocalSideBarBg : MonoBehaviour {

	public LocalPosterCtl mPosterControl;
	
	void Start () {
		UIEventListener.Get(gameObject).onClick += onClick;
		UIEventListener.Get(gameObject).onHover += onHover;
	}
	
	void Update () {

	}
	
	void onHover(GameObject obj, bool isHover)
	{
		if (isHover)
		{
			mPosterControl.sideBarBgHover = true;
		}
		else
		{
			mPosterControl.sideBarBgHover = false;
		}
	}
	
	void onClick(GameObject obj)
	{		
		 
	}
}
