/*
 * Holds references to first-page scene objects and hides its three labels before running a
 * caller-supplied tween callback.
 */
using UnityEngine;
using DG.Tweening;
public class FirstPageManager : MonoBehaviour
{
	//Controller模型
	public GameObject controller;

	//标题
	public GameObject Label1;

	//Touchpad标题
	public GameObject Label2;

	//应用标题
	public GameObject Label3;
	//打开应用动画
	public GameObject appbutton;

	//打开Pad动画
	public GameObject touchpadButton;

	public GameObject homeButton;

	public void hidefirst(TweenCallback action){
		Label1.SetActive(false);
		Label2.SetActive(false);
		Label3.SetActive(false);
		action();
	}


}
