/*
 * Runs a step-by-step controller tutorial: each step highlights one button and its label, waits
 * for the matching input, then moves on. Each frame, Update fills the static inputButton through
 * checkInput and, when it equals expectButton, calls switchStatus, which advances expectButton,
 * recolors controls and swaps pages. FirstPageManager and SecondPageManager hide their pages and
 * call back into firstDone and secondDone, which switch the active page. Clearing the static
 * isBluetooth flag, or pressing the touchpad on the last step, starts the jump coroutine, which
 * opens the movie scene after half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Lark2Instruction : MonoBehaviour
{
    public GameObject first;
    public GameObject second;
    public GameObject third;
    public GameObject fourth;

    public GameObject pageDots;
    public UILabel instruction;

    /// <summary>
    /// 43, 129 and 252 over 255 come to about 0.17, 0.51 and 0.99, a blue used to mark the control
    /// the user should press.
    /// </summary>
    private Color pressColor = new Color(43f/255, 129f/255, 252f/255, 1);
    private Color normalColor = Color.white;

    /// <summary>
    /// Counts the page shown, from 1 to 4; case 1 of switchStatus uses it to tell the first-page
    /// touchpad step from a later one.
    /// </summary>
    private int page = 1;

    public static int inputButton = -1;   //手柄给的指令
    /// <summary>
    /// Starts at the int default of 0, so the first step waits for Alpha1 or the APP button,
    /// matching the highlight set in Start.
    /// </summary>
    private int expectButton;   //期望输入的指令
	/// <summary>
	/// Numbers the step reached, from 1 to 6; only 6 is read, to let the touchpad leave the
	/// tutorial.
	/// </summary>
	private int _getpage;
	void Start () {
		first.SetActive(true);
		second.SetActive(false);
		third.SetActive(false);
        fourth.SetActive(false);

        ChangePressState(first.GetComponent<FirstPageManager>().appbutton);
        ChangePressState(first.GetComponent<FirstPageManager>().Label1);

    }

    public static bool isBluetooth = true;   //判断蓝牙是否链接

	// Update is called once per frame
	void Update ()
    {
        


        if (!isBluetooth)
        {
            StartCoroutine("jump");
            // Setting the flag back right away means one clear starts jump once, not on every
            // frame.
            isBluetooth = true;
            return;
        }
		
        checkInput();

        // After the last step expectButton is -1, so this also matches whenever no input is
        // pending, and switchStatus then hits no case.
        if (inputButton == expectButton)
        {
            inputButton = -1;
            switchStatus();
        }
	}

    private void checkInput()
    {
        //目前现在模拟器上帮手柄的按键0-4

        if (Input.GetKeyDown(KeyCode.Alpha1) || Pvr_UnitySDKAPI.Controller.UPvr_GetKeyDown(Pvr_UnitySDKAPI.Pvr_KeyCode.APP))
        {
            // The checks run in order and each overwrites inputButton, so if several keys go down
            // in one frame the last match wins; Alpha1 and Alpha5 together leave 4.
            inputButton = 0;
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) || Pvr_UnitySDKAPI.Controller.UPvr_GetKeyDown(Pvr_UnitySDKAPI.Pvr_KeyCode.TOUCHPAD))
            {
            inputButton = 1;
        }

        // Home counts on release, while the other controller buttons count on press.
        if (Input.GetKeyDown(KeyCode.Alpha3) || Pvr_UnitySDKAPI.Controller.UPvr_GetKeyUp(Pvr_UnitySDKAPI.Pvr_KeyCode.HOME))
        {
            inputButton = 2;
        }

        if (Input.GetKeyDown(KeyCode.Alpha4) || Pvr_UnitySDKAPI.Controller.UPvr_GetKeyDown(Pvr_UnitySDKAPI.Pvr_KeyCode.VOLUMEUP))
        {
            inputButton = 3;
        }

        if (Input.GetKeyDown(KeyCode.Alpha5) || Pvr_UnitySDKAPI.Controller.UPvr_GetKeyDown(Pvr_UnitySDKAPI.Pvr_KeyCode.VOLUMEDOWN))
        {
            inputButton = 4;
        }

       
        // On the last step a touchpad press sets inputButton to 1 above and also starts jump here.
        if (_getpage == 6)
        {
            if (Pvr_UnitySDKAPI.Controller.UPvr_GetKeyDown(Pvr_UnitySDKAPI.Pvr_KeyCode.TOUCHPAD))
            {
                StartCoroutine("jump");
            }
        }

    }

    private void switchStatus()
    {
        switch (expectButton)
        {
            case 0:
                expectButton = 1;

                ChangePressState(first.GetComponent<FirstPageManager>().touchpadButton);
                ChangePressState(first.GetComponent<FirstPageManager>().Label2);

                ChangeNormalSate(first.GetComponent<FirstPageManager>().appbutton);
                ChangeNormalSate(first.GetComponent<FirstPageManager>().Label1);
				_getpage = 1;

                break;

            case 1:


                if (page == 1) {

                    expectButton = 2;

                    ChangePressState(first.GetComponent<FirstPageManager>().homeButton);
                    ChangePressState(first.GetComponent<FirstPageManager>().Label3);

                    ChangeNormalSate(first.GetComponent<FirstPageManager>().touchpadButton);
                    ChangeNormalSate(first.GetComponent<FirstPageManager>().Label2);
					_getpage = 2;

                }
                else if (page == 4) {
        
                    expectButton = 0;
                    GameObject.DestroyImmediate(this.gameObject);

                }

                break;

            case 2:
                expectButton = 3;

                ChangeNormalSate(first.GetComponent<FirstPageManager>().homeButton);
                ChangeNormalSate(first.GetComponent<FirstPageManager>().Label3);

                //隐藏自己
                first.GetComponent<FirstPageManager>().hidefirst(firstDone);

                //显示第二页

                page = 2;
                ChangePressState(second.GetComponent<SecondPageManager>().VolumeUp);
                ChangePressState(second.GetComponent<SecondPageManager>().Label1);

                instruction.text = "尝试调节音量大小";

                _getpage = 3;
                break;

            case 3:
                expectButton = 4;

                ChangeNormalSate(second.GetComponent<SecondPageManager>().VolumeUp);
                ChangeNormalSate(second.GetComponent<SecondPageManager>().Label1);

                ChangePressState(second.GetComponent<SecondPageManager>().VolumeDown);
                ChangePressState(second.GetComponent<SecondPageManager>().Label2);
                _getpage = 4;
                break;

            case 4:
                expectButton = 5;

                ChangeNormalSate(second.GetComponent<SecondPageManager>().VolumeDown);
                ChangeNormalSate(second.GetComponent<SecondPageManager>().Label2);

                second.GetComponent<SecondPageManager>().hideSecond(secondDone);

                page = 3;
                instruction.text = "如要校准，请将手柄对准前方，然后按住Home按钮";
                _getpage = 5;
                break;

            case 5:
                // checkInput never produces 5, so this step runs only when the public static
                // inputButton is set to 5 from elsewhere.
                expectButton = -1;

                third.SetActive(false);
                fourth.SetActive(true);

                page = 4;

                instruction.text = "手柄教程已经完成，您可以去享受Pico的乐趣了";
                _getpage = 6;
                break;
        }
    }

    private IEnumerator jump()
    {
        // The half-second wait runs before the scene is created and setHamingBirdShow is called.
        yield return new WaitForSeconds(0.5f);
        SceneManager.instance.CreatScene(SceneManager.SceneTypePrefabs.movie);
        SDKNative.instance.setHamingBirdShow(true);
    }

    private void firstDone()
    {
        first.SetActive(false);
        second.SetActive(true);
    }

    private void secondDone()
    {
        second.SetActive(false);
        third.SetActive(true);
    }

    private void ChangePressState(GameObject obj)
    {
        if (obj.GetComponent<UIButton>())
        {
            obj.GetComponent<UIButton>().SetState(UIButtonColor.State.Pressed, true);
        }

        // GetComponentInChildren also searches obj itself, so a label on obj can be recolored by
        // both this check and the next; a missing component is simply skipped.
        if (obj.GetComponentInChildren<UILabel>())
        {
            obj.GetComponentInChildren<UILabel>().color = pressColor;
        }

        if (obj.GetComponent<UILabel>())
        {
            obj.GetComponent<UILabel>().color = pressColor;
        }

    }

    private void ChangeNormalSate(GameObject obj)
    {
        if (obj.GetComponent<UIButton>())
        {
            obj.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
        }

        if (obj.GetComponentInChildren<UILabel>())
        {
            obj.GetComponentInChildren<UILabel>().color = normalColor;
        }

        if (obj.GetComponent<UILabel>())
        {
            obj.GetComponent<UILabel>().color = normalColor;
        }
    }
}
