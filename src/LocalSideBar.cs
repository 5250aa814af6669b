/*
 * Shows or hides a side bar's three children, found by the names SideBarBg, BtnFirst and
 * BtnSecond, all together.
 */
using DG.Tweening;
using UnityEngine;

public class LocalSideBar : MonoBehaviour
{
	private GameObject curGameObject;
	
	void Start ()
	{
		curGameObject = gameObject;
		if(curGameObject == null) {
			Debug.LogError("side bar is null");
		}
	}
		
	void Update ()
	{	
	}
	
	
	public void Show()
	{
		// The children are looked up on each call; if a name is missing, FindChild returns null
		// and the .gameObject access throws before any child is toggled.
		GameObject sideBarBg = transform.FindChild("SideBarBg").gameObject;
		GameObject sideBarBtnFirst = transform.FindChild("BtnFirst").gameObject;
		GameObject sideBarBtnSecond = transform.FindChild("BtnSecond").gameObject;
		
		sideBarBg.SetActive(true);
		sideBarBtnFirst.SetActive(true);
		sideBarBtnSecond.SetActive(true);
	}
	
	public void Hide()
	{
		GameObject sideBarBg = transform.FindChild("SideBarBg").gameObject;
		GameObject sideBarBtnFirst = transform.FindChild("BtnFirst").gameObject;
		GameObject sideBarBtnSecond = transform.FindChild("BtnSecond").gameObject;
		
		sideBarBg.SetActive(false);
		sideBarBtnFirst.SetActive(false);
		sideBarBtnSecond.SetActive(false);
	}
}
