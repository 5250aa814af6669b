/*
 * Reads controller, keyboard, touch and native string messages and turns them into static events
 * such as OnBack, OnPressA and OnLongPressA, or into direct actions such as recentering, opening
 * settings and toggling the camera. Update polls Unity's Input in a fixed order: a held A key, the
 * Recenter button, the Submit, Cancel and arrow handling in CheckInput, then the camera, menu and
 * proximity keys. Native callers deliver key values as strings through IOSChangeClickEvent and
 * Change_GazeStatus, which route to the same handlers. Release resets every event to an empty
 * delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pvr_UnitySDKAPI;
using UnityEngine.UI;
/// <summary>pico手柄输入</summary>
public class InputManager : MonoBehaviour
{
	/// <summary>
	/// Values arrive as text in IOSChangeClickEvent and are parsed to int; CLICK through LEFT are
	/// fixed at 0 to 5, and the rest follow as 6 to 9.
	/// </summary>
	public enum IOS_KeyCode
	{
		CLICK=0,
		RETURN =1, 
		UP =2,
		DOWN =3,
		RIGHT =4,
		LEFT=5,
		SHORTPOWER,
		LONGRETURN,
		PSENSORNEAR,
		PSENSORFAR,
	};

	/// <summary>
	/// Seconds a button must stay held before its long-press action fires; Submit and Recenter both
	/// use it.
	/// </summary>
	private const float longHoldDuration = 1f;
	private bool selectIsDown = false;
	private bool longPressTriggered = false;
	/// <summary>
	/// Time.time of the latest Submit press; it stays -1 until the first press.
	/// </summary>
	private float selectDownTime = -1f;

	private bool adjustIsDown = false;
	private float adjustDownTime = -1f;
	private bool adjusLongPressTriggered = false;

	private float previousPositionAdjustTime = -1f;

	public GameObject hovergameobject;
	private bool LeftFlag = false;
	private bool RightFlag = false;
	private bool UpFlag = false;
	private bool DownFlag = false;

	public delegate void ScrollEvent (float val);

	/// <summary> /// 返回事件 /// </summary>
	public static event Action OnBack = () => {};

	/// <summary> /// 按上键 /// </summary>
	public static event Action OnUp = () => {};

	/// <summary> /// 按下键 /// </summary>
	public static event Action OnDown = () => {};

	/// <summary> /// 按左键 /// </summary>
	public static event Action OnLeft = () => {};

	/// <summary> /// 按right键 /// </summary>
	public static event Action OnRight = () => {};

	/// <summary> /// A键点击 /// </summary>
	public static event Action OnPressA = () => {};
	
	/// <summary> /// A键长按 /// </summary>
	public static event Action OnLongPressA = () => {};
	
	/// <summary> /// 滑动滚轮X轴 /// </summary>
	public static event ScrollEvent OnScrollX = (a) => {};

	/// <summary> /// 滑动滚轮Y轴 /// </summary>
	public static event ScrollEvent OnScrollY = (a) => {};
	
	public static event Action AdjustOnSelect = () => {};

	public static event Action AdjusOnLongPress = () => {};

	private static InputManager _instance = null;
	/// <summary>
	/// On first access with no instance, creates a GameObject named InputManager carrying this
	/// component; AddComponent runs Awake, which stores the same component.
	/// </summary>
	public static InputManager instance
	{
		get {
			if (_instance == null) {
					GameObject go = new GameObject ("InputManager");
					_instance = go.AddComponent<InputManager> ();
			}
			return _instance;
		}
	}

	void Awake ()
	{
		// A later-awakened InputManager replaces the stored instance; the earlier one is not
		// destroyed.
		_instance = this;
	}

	void Start ()
	{
		Recenter ();
	}

	void OnDestroy ()
	{
	}

	//回正
	public void Recenter ()
	{
		if (SDKNative.instance != null) {
			SDKNative.instance.Recenter ();
		}
	}
	public void BluetoothCamera()
	{
		if(!SceneManager.instance.IsCameraOpen)
		{
			SceneManager.instance.CameraOnClick();
		}else{
			SceneManager.instance.CameraBack();
		}
	}

	//更新事件
	void Update ()
	{
		// GetKey is true on every frame the A key is held, so Setting runs once per frame while it
		// is down, unlike the GetKeyDown checks below.
		if (Input.GetKey (KeyCode.A)) 
		{
			Setting();	
		}
		// Recenter is handled before Submit; each keeps its own press state fields.
		CheckAdjustInput ();

		CheckInput ();

		if(Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.C))
		{
			BluetoothCamera();
		}

		if(Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.M))
		{
			Setting();	
		}

		if(Input.GetKeyDown(KeyCode.Keypad7))
		{
			PsonserStatus(true);
		}
		else if(Input.GetKeyDown(KeyCode.Keypad8))
		{
			PsonserStatus(false);
		}
	}

	public void Setting()
	{
		// In the player scene the current panel is closed and the More panel added; otherwise the
		// More view is shown. Both paths then show the crosshair and call setHamingBirdShow(true).
		if(SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
		{
			if (UIManager.Instance.panelType != UIManager.PanelType.None) {
				UIManager.Instance.HidePanel(UIManager.Instance.panelType);
			}
			UIManager.Instance.panelType = UIManager.PanelType.More;
			UIManager.Instance.AddPanel(UIManager.Instance.panelType);
		}
		else
		{
			MoreManage.Instance.Show();
			//矫正时，如果打开取消遮罩，要把它隐藏
			WingConfirmManager.Instance.Hide();
		}
		VelbebexInput.SetCrosshairActive (true);//设置准星可见
		SDKNative.instance.setHamingBirdShow(true);
	}

	void CheckAdjustInput ()
	{
		// GetButton is true on every frame the button is held, so recentering repeats each frame
		// during a hold; the right mouse button triggers it only on the frame it is released.
		if (Input.GetButton ("Recenter") 
			|| Input.GetMouseButtonUp(1)
			) {
			//回到主页把视频播放器的偏移值设置为（0,0,0,1）
			if (SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)
			{
				PlayerMain.instance.UIRoot.parent.localRotation = new Quaternion(0,0,0,1);
			}
			SDKNative.instance.Recenter ();
		}

		//回正键和设置按键设为同一个
		//存储按键按下的触发时间
		if(Input.GetButtonDown("Recenter"))
		{
			adjustIsDown = true;
			adjustDownTime = Time.time;
		}
		if(Input.GetButtonUp("Recenter"))
		{
			adjustIsDown = false;
			adjusLongPressTriggered = false;
		}
		// adjusLongPressTriggered makes Setting run only once per hold; it is reset when the button is
		// released.
		if (adjustIsDown && !adjusLongPressTriggered)
		{
			// Example: pressed at Time.time 10.0, Setting runs on the first frame after 11.0 and
			// then not again until the button is released.
			if((Time.time - adjustDownTime) > longHoldDuration)
			{
				adjusLongPressTriggered = true;
				Setting();
			}
		}
	}

	/// <summary>
	/// True only on the frame the first touch ends; any other touches are ignored.
	/// </summary>
	private bool CheckTouch()
	{
		bool flag = false;
		if(Input.touchCount > 0)
		{
			if(Input.touches[0].phase == TouchPhase.Ended)
			{
				flag = true;
			}
		}
			
		return flag;
	}

	void CheckInput()
	{
		//Touchpad键
		//存储按键按下的触发时间
		if(Input.GetButtonDown("Submit"))
		{
			selectIsDown = true;
			selectDownTime = Time.time;
		}
		// OnPressA fires on press rather than release, so a long hold raises OnPressA first and
		// OnLongPressA once longHoldDuration has passed.
		if(Input.GetButtonDown("Submit") ||
		   CheckTouch())
		{
			OnPressA();
        }

		if(Input.GetButtonUp("Submit"))
		{
			selectIsDown = false;
			longPressTriggered = false;
		}
		if (selectIsDown && !longPressTriggered)
		{
			if((Time.time - selectDownTime) > longHoldDuration)
			{
				longPressTriggered = true;
				OnLongPressA();
			}
		}

		//back键
		if(
			Input.GetButtonUp("Cancel")
		   || Input.GetKeyDown(KeyCode.Backspace)
		)
		{
			VelbebexDebug.Log("BLE BACK");
			// An open camera is closed first, then an open confirm is hidden; OnBack fires only
			// when neither applies.
			if(SceneManager.instance.IsCameraOpen == true)
			{
				SceneManager.instance.CameraBack();
			}
			else if(WingConfirmManager.Instance.isShow)
			{
				WingConfirmManager.Instance.Hide();
			}
            else if (SceneManager.instance.IsCameraOpen == false)
			{
				OnBack();
            }
			else{
				SceneManager.instance.CameraBack();
			}
			
		}
		if(!selectIsDown && longPressTriggered)
		{
			longPressTriggered=false;
		}
		//上
		if(Input.GetKeyUp(KeyCode.UpArrow ) && Input.GetAxis("Vertical") > 0){
			VelbebexDebug.Log("BLE UP1");
			OnUp();
		}

		//下
		if(Input.GetKeyUp(KeyCode.DownArrow)&& Input.GetAxis("Vertical") < 0 )
		{
			VelbebexDebug.Log("BLE OnDown1");
			OnDown();
		}

		//左
		if(Input.GetKeyUp(KeyCode.LeftArrow )&& Input.GetAxis("Horizontal") < 0)
		{
			VelbebexDebug.Log("BLE OnLeft1");
			OnLeft();
		}

		//右
		if(Input.GetKeyUp(KeyCode.RightArrow)&& Input.GetAxis("Horizontal") > 0)
		{
			VelbebexDebug.Log("BLE OnRight1");
			OnRight();
		}
	}


	IEnumerable clearFlag()
	{
		yield return new WaitForSeconds(0.5f);
		UpFlag = false;
		DownFlag = false;
		LeftFlag = false;
		RightFlag = false;
	}

	//lark 设备键值
	public void Change_GazeStatus( string msg){
		// The status string "0" sends BluetoothisOpen and "-1" sends BluetoothisClose; any other
		// value, including null or empty, sends nothing after the log.
		Debug.Log("BLE Android_SendBluetoothStatusToUnity" + msg);
		if(String.IsNullOrEmpty(msg))
		{
			VelbebexDebug.LogError(" Native_SendBluetoothToUnity the msg is null!");
		}

		if(msg == "0")
		{
			//蓝牙连接
			MsgManager.Instance.SendMsg(MsgID.BluetoothisOpen,null);
		}else if(msg == "-1")
		{
			//蓝牙断开
			MsgManager.Instance.SendMsg(MsgID.BluetoothisClose,null);
		}
	}

	//iOS Input:点击Input键值
	public void IOSChangeClickEvent( string msg){

		if(String.IsNullOrEmpty(msg))
		{
			VelbebexDebug.LogError(" IOSChangeClickEvent the msg is null!");
			return;
		}
		// A non-numeric msg leaves value at 0, so "abc" maps to CLICK and runs lack2Click; numbers
		// outside 0 to 9 match no case and do nothing.
		int value;
		int.TryParse(msg,out value);
		IOS_KeyCode key = (IOS_KeyCode)value;
		switch(key){
			case IOS_KeyCode.CLICK:
				lack2Click();
			break;
			case IOS_KeyCode.RETURN:
				if(SceneManager.instance.IsCameraOpen == false)
				{
					OnBack();
				}
				else{
					SceneManager.instance.CameraBack();
				}
			break;
			case IOS_KeyCode.UP:
				OnUp();
			break;
			case IOS_KeyCode.DOWN:
				OnDown();
			break;
			case IOS_KeyCode.RIGHT:
				OnRight();
			break;
			case IOS_KeyCode.LEFT:
				OnLeft();
			break;
			case IOS_KeyCode.SHORTPOWER: //短按
				 BluetoothCamera();
			break;
			case IOS_KeyCode.LONGRETURN://长按
				 Setting();
			break;
			case IOS_KeyCode.PSENSORNEAR://靠近
				PsonserStatus(true);
			break;
			case IOS_KeyCode.PSENSORFAR://远离
				PsonserStatus(false);
				break;
		}
	}

	//靠近或者远离
	public void PsonserStatus(bool val)
	{
		// Near sends PSonserNear only in the player scene with the camera closed and recenters in
		// every scene; far sends PSonserFar in the player scene without checking the camera.
		if(val)
		{
			// The sensor state is stored before any message is sent, so listeners can read
			// VelbebexData.pSonser while handling it.
			VelbebexData.pSonser = VelbebexData.pSonserType.pSonserNear;
			//机子靠脸

			if(SceneManager._sceneType == SceneManager.SceneTypePrefabs.player && !SceneManager.instance.IsCameraOpen)
			{
				//播放器时执行
				MsgManager.Instance.SendMsg(MsgID.PSonserNear,null);
			}
			Recenter ();
		}
		else
		{
			VelbebexData.pSonser = VelbebexData.pSonserType.pSonserFar;
			if(SceneManager._sceneType == SceneManager.SceneTypePrefabs.player)	
			{
				MsgManager.Instance.SendMsg(MsgID.PSonserFar,null);
			}
		}
	}

	public void lack2back(){
		if(SceneManager.instance.IsCameraOpen == false)
		{
			OnBack();
		}
		else{
			SceneManager.instance.CameraBack();
		}
	}
	public void lack2Left(){
		OnLeft();
	}
	public void lack2Right(){
		OnRight();
	}
	public void lack2Up(){
		OnUp();
	}
	public void lack2Down(){
		OnDown();
	}
	public void lack2Click(){
		// Sends OnClick, then a press-down and press-up pair, to the hovered UI object, and raises
		// OnPressA whether or not an object is hovered.
		if(hovergameobject != null )
		{
			//wing机子摄像头的时候hovergameobject会为空,所以做此处理
			UICamera.Notify(hovergameobject,"OnClick",null);
			UICamera.Notify(hovergameobject,"OnPress",true);
			UICamera.Notify(hovergameobject,"OnPress",false);
		}
		OnPressA();
	}

	//移除监听事件
	public void Release()
	{
		// Assigning empty lambdas drops every subscriber at once and keeps each event non-null, so
		// raising it needs no null check.
		OnBack = () => {};
		OnUp = () => {};
		OnDown = () => {};
		OnLeft = () => {};
		OnRight = () => {};
		OnPressA = () => {};
		OnLongPressA = () => {};
		OnScrollX = (a) => {};
		OnScrollY = (a) => {};
		AdjustOnSelect = () => {};
		AdjusOnLongPress = () => {};
	}

	public void ReleaseBtns()
	{
		// Clears only OnBack, OnUp and OnDown; the other events keep their subscribers.
		OnBack = () => {};
		OnUp = () => {};
		OnDown = () => {};
	}
}
