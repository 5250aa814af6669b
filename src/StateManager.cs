/*
 * Tracks which main-menu section is shown and animates between sections. Awake resets the static
 * current and previous state to home and hooks each menu button, found by path, to onButtonClick.
 * A click, or OnMessage, passes a state number to SetCurState, which ignores out-of-range or
 * unchanged values. Otherwise it records the old state, plays the old section's tween in reverse
 * and plays the new one's forward. Entering the common section, or OnAnimationFinsh while in 360,
 * attaches an OnlineVideoListController, which reads GetCurState on start to choose its list.
 */
using UnityEngine;

//状态管理器，遵循状态模式，但不使用面向对象
//对于Unity，每个脚本只能绑定一个GameObject，我们将该脚本绑定到主UI场景的UIRoot
//通过异步通讯传入状态值获取和设置当前UI状态，不使用特殊的对象传递模型等方法，以免污染脚本，UI状态容易被破坏

public class StateManager : MonoBehaviour
{	
	//静态方法，静态全局变量，消除对象创建流程
	
	//静态变量:当前状态和上一状态
	private static int curState;
	/// <summary>
	/// The state before the latest change; SetCurState uses it to reverse the section being left.
	/// </summary>
	private static int lastState;

	/// <summary>
	/// Direction codes for DoAnimation; any other value makes it do nothing for the given state.
	/// </summary>
	private const int FORWARE_ANIMATION_DIRECTION = 1;
	private const int REVERSE_ANIMATION_DIRECTION = 2;
	
	/// <summary>
	/// Public so they can be set on the component; DoAnimation uses these for the home, local, 360
	/// and common sections.
	/// </summary>
	public TweenPosition mHomeTween; 
	public TweenPosition mLocalTween;
	public TweenPosition m360VideoTween;
	public TweenPosition mCommonVideoTween;
	
	//main ui elements
	private GameObject localVideoBtn;
	private GameObject immersiveVideoBtn;
	private GameObject recommendVideoBtn;
	private GameObject commonVideoBtn;
	private GameObject myVideoBtn;
	private GameObject searchVideoBtn;
	
	void  Awake(){
		// The statics outlive any one component, so they are reset to home each time this object
		// wakes.
		curState = StateConstant.STATE_VIDEO_HOME;
		lastState = StateConstant.STATE_VIDEO_HOME;
		
		InitBtn();
	}
	
	private void InitBtn(){
		// Each path is looked up in the scene hierarchy; a button that is not found is logged and
		// left unwired.
		localVideoBtn 			= GameObject.Find ("MainPanel/Home/Local");
		if (CheckValidObject(localVideoBtn)) {
			// Each wired button needs a ButtonTag component, since onButtonClick reads it.
			UIEventListener.Get(localVideoBtn).onClick = new  UIEventListener.VoidDelegate(onButtonClick);
		}else{
			Debug.Log ("CheckValidObject-> localVideoBtn  is null");
		}
		
		immersiveVideoBtn 		= GameObject.Find ("MainPanel/Home/Immerse");
		if (CheckValidObject(immersiveVideoBtn)) {
			UIEventListener.Get(immersiveVideoBtn).onClick = new  UIEventListener.VoidDelegate(onButtonClick);
		}else{
			Debug.Log ("CheckValidObject-> immersiveVideoBtn  is null");
		}
		
		recommendVideoBtn 		= GameObject.Find ("MainPanel/Home/Recommend");
		if (CheckValidObject(recommendVideoBtn)) {
			UIEventListener.Get(recommendVideoBtn).onClick = new  UIEventListener.VoidDelegate(onButtonClick);
		}else{
			Debug.Log ("CheckValidObject-> recommendVideoBtn  is null");
		}
		
		commonVideoBtn 			= GameObject.Find ("MainPanel/Home/2DOr3D");
		if (CheckValidObject(commonVideoBtn)) {
			UIEventListener.Get(commonVideoBtn).onClick = new  UIEventListener.VoidDelegate(onButtonClick);
		}else{
			Debug.Log ("CheckValidObject-> commonVideoBtn  is null");
		}
		
		myVideoBtn 				= GameObject.Find ("MainPanel/Home/My");
		if (CheckValidObject(myVideoBtn)) {
			UIEventListener.Get(myVideoBtn).onClick = new  UIEventListener.VoidDelegate(onButtonClick);
		}else{
			Debug.Log ("CheckValidObject-> myVideoBtn  is null");
		}
		
		searchVideoBtn 				= GameObject.Find ("MainPanel/Home/SearchButton");
		if (CheckValidObject(searchVideoBtn)) {
			UIEventListener.Get(searchVideoBtn).onClick = new  UIEventListener.VoidDelegate(onButtonClick);
		}else{
			Debug.Log ("CheckValidObject-> searchVideoBtn  is null");
		}
	}
	
	private bool CheckValidObject(GameObject obj){
		//先判空
		if (obj == null) {
			return false;
		}
		return true;
	}


	
	public void SetCurState(int state){
		//检查合法性
		//是否相同
		//更新界面动画效果：支持连续动态切换状态
		if(!CheckValidState(state) || state == curState)
		{
			return ;
		}
			// Must run before DoAnimation, which reads the fields this updates. As a result, a
			// component added during DoAnimation already sees the new state.
			UpdateState(state);
			
			// The old section plays in reverse and the new section plays forward.
			DoAnimation(lastState,REVERSE_ANIMATION_DIRECTION);
			DoAnimation(curState,FORWARE_ANIMATION_DIRECTION);

	}
	
	public static int GetCurState()
	{
		return curState;
	}
	
	//需要使用异步回调动画结束状态
	private void DoAnimation(int state,int animationDirect){
		// The recommend, mine, detail page, more videos and search states have no tween and do
		// nothing in either direction.
		switch(state){
		case StateConstant.STATE_VIDEO_HOME:
			if(animationDirect == FORWARE_ANIMATION_DIRECTION)
				{
					mHomeTween.PlayForward();
				}
				else if(animationDirect == REVERSE_ANIMATION_DIRECTION)
				{
					mHomeTween.PlayReverse();
				}
			break;
		case StateConstant.STATE_VIDEO_LOCAL:
			if(animationDirect == FORWARE_ANIMATION_DIRECTION)
				{
					mLocalTween.PlayForward();
				}
				else if(animationDirect == REVERSE_ANIMATION_DIRECTION)
				{
					mLocalTween.PlayReverse();
				}
			break;
		case StateConstant.STATE_VIDEO_360:
			if(animationDirect == FORWARE_ANIMATION_DIRECTION)
				{
					m360VideoTween.PlayForward();
				}
				else if(animationDirect == REVERSE_ANIMATION_DIRECTION)
				{
					m360VideoTween.PlayReverse();
				}
			break;
		case StateConstant.STATE_VIDEO_RECOMMAND:
			if(animationDirect == FORWARE_ANIMATION_DIRECTION)
				{
					//Nothing to do
				}
				else if(animationDirect == REVERSE_ANIMATION_DIRECTION)
				{
					
				}

			break;
		case StateConstant.STATE_VIDEO_COMMON:
			if(animationDirect == FORWARE_ANIMATION_DIRECTION)
			{
				mCommonVideoTween.PlayForward();
				// Found by name on every forward entry; if it is missing, an error is logged and
				// the tween still plays.
				GameObject view = GameObject.Find("CommonVideo");
				if (view != null) {
					// The first entry to the common state adds one OnlineVideoListController to
					// the object.
					if (view.GetComponent<OnlineVideoListController>() == null) {
						view.AddComponent<OnlineVideoListController>();
					}
				}
				else {
					Debug.LogError("Can not find the CommonVideo object");
				}
			}
			else if(animationDirect == REVERSE_ANIMATION_DIRECTION)
			{
				
			}
			break;
		case StateConstant.STATE_VIDEO_MINE:
			if(animationDirect == FORWARE_ANIMATION_DIRECTION)
				{
					//Nothing to do
				}
				else if(animationDirect == REVERSE_ANIMATION_DIRECTION)
				{
					
				}

			break;
			
		case StateConstant.STATE_VIDEO_DETAIL_PAGE:

				if(animationDirect == FORWARE_ANIMATION_DIRECTION)
				{
					//Nothing to do
				}
				else if(animationDirect == REVERSE_ANIMATION_DIRECTION)
				{
					
				}

			break;
		case StateConstant.STATE_VIDEO_MORE_VIDEO:
				if(animationDirect == FORWARE_ANIMATION_DIRECTION)
				{
					//Nothing to do
				}
				else if(animationDirect == REVERSE_ANIMATION_DIRECTION)
				{
					
				}

			break;
		case StateConstant.STATE_VIDEO_SEARCH:
			if(animationDirect == FORWARE_ANIMATION_DIRECTION)
				{
					//Nothing to do
				}
				else if(animationDirect == REVERSE_ANIMATION_DIRECTION)
				{
					
				}

			break;
		default :
			Debug.LogError("SetCurState-> Unknown state!");
			break;
		}
	}

	//合法状态索引
	private bool CheckValidState(int state){
		// Inclusive range check: 100 and 108 pass, 99 and 109 are rejected.
		if(state < StateConstant.STATE_VIDEO_HOME || state > StateConstant.STATE_MAX){
			return false;
		}
		return true;
	}
	
	//状态管理栈：可以预先加入记录栈
	//当前状态和上一状态维护
	private void UpdateState(int state){
		// The old current state must be saved before it is overwritten.
		lastState = curState;
		curState = state;
		Debug.Log ("UpdateState-> lastState: "+lastState);
		Debug.Log ("UpdateState-> curState: "+curState);
		
	}

	public void onButtonClick(GameObject obj){
		ButtonTag btnTag	  = (ButtonTag)obj.GetComponent<ButtonTag> ();
		// Enum to int, e.g. VIDEO_LOCAL gives 101, which matches StateConstant.STATE_VIDEO_LOCAL.
		int 	  tag		  = (int)(btnTag.BtnTag);
		Debug.Log ("onButtonClick-> tag: "+tag);
		//Nothing to do when current state id same with tag
		SetCurState (tag);
	}
	
	/// <summary>
	/// Lets other objects change the state by number, with the same checks as a click.
	/// </summary>
	public void OnMessage(int tag){
		SetCurState (tag);
	}

	/// <summary>
	/// Apart from logging unknown states, only the 360 state acts here, attaching a list controller
	/// to the ImmerseVideo object.
	/// </summary>
	public void OnAnimationFinsh(){
		int curStateNumber = GetCurState ();
		switch(curStateNumber){
		case StateConstant.STATE_VIDEO_HOME:
				break;
		case StateConstant.STATE_VIDEO_LOCAL:
				break;
		case StateConstant.STATE_VIDEO_360:
				GameObject view = GameObject.Find("ImmerseVideo");
				if (view != null) {
					view.AddComponent<OnlineVideoListController>();
				}
				break;
		case StateConstant.STATE_VIDEO_RECOMMAND:
				break;
		case StateConstant.STATE_VIDEO_COMMON:
				break;
		case StateConstant.STATE_VIDEO_MINE:
				break;
		case StateConstant.STATE_VIDEO_DETAIL_PAGE :
				break;
		case StateConstant.STATE_VIDEO_MORE_VIDEO :
				break;
		case StateConstant.STATE_VIDEO_SEARCH :
				break;
		default :
				Debug.LogError("SetCurState-> Unknown state!");
				break;
		}
	}
	
}
