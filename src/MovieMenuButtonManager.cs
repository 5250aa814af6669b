/*
 * Builds the movie menu's navigation UI: up to three breadcrumb buttons placed on fixed slot
 * poses, plus a list of toggles for the children of the entry on top of MovieMenuManager's stack.
 * Choosing a toggle with children pushes its model, slides the buttons one slot toward the first
 * pose and rebuilds the toggles. Clicking a breadcrumb trims the stack back to that level and
 * slides buttons the other way. Buttons leaving the row move to the fourth pose, where
 * onPositionTweenFinish deactivates them. Input is blocked with a receiver mask of 0 during these
 * moves and set back to 512 by the tween callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class MovieMenuButtonManager : MonoBehaviour {

	public GameObject mFirstButton, mSecondButton, mThirdButton, mForthButton,mVelbebexTVholder;
	
	private MovieMenuButton mFirstButtonCompent, mSecondButtonCompent, mThirdButtonCompent;
	
	/// <summary>
	/// Each slot position pairs with the rotation below it, and the Y angle goes from -75.9 at the
	/// first slot to -39.2 at the fourth. The deepest open level sits at the third slot, and hidden
	/// buttons wait at the fourth.
	/// </summary>
	private static Vector3 FIRST_MOVIE_MENU_POSITION_VECTOR = new Vector3(-450.5f, 68.7f, 114.2f);


	private static Quaternion FIRST_MOVIE_MENU_ROTATE_VECTOR = Quaternion.Euler(new Vector3(0,-75.9f,0));
	
	private static Vector3 SECOND_MOVIE_MENU_POSITION_VECTOR = new Vector3(-409.5f, 68.7f, 197.7f);
	private static Quaternion SECOND_MOVIE_MENU_ROTATE_VECTOR = Quaternion.Euler(new Vector3(0,-62.5f,0));

	private static Vector3 THIRD_MOVIE_MENU_POSITION_VECTOR = new Vector3(-361f, 68.7f, 269.5f);
	private static Quaternion THIRD_MOVIE_MENU_ROTATE_VECTOR = Quaternion.Euler(new Vector3(0,-53.6f,0));

	private static Vector3 FORTH_MOVIE_MENU_POSITION_VECTOR = new Vector3(-296.8f, 68.7f, 333.8f);
	private static Quaternion FORTH_MOVIE_MENU_ROTATE_VECTOR = Quaternion.Euler(new Vector3(0,-39.2f,0));
	
	public GameObject Toggle, ToggleGroup;
	
	public MovieMenuManager mManager;
	
	public TweenScale mFirstButtonTweenScale, mSecondButtonTweenScale, mThirdButtonTweenScale, mForthButtonTweenScale;
	
	public TweenAlpha mVelbebexTVHolderTweenAlpha;
	public TweenPosition mVelbebexTVHolderTweenPosition;
	
	/// <summary>
	/// Toggles created by setVelbebexHolder; all are destroyed and replaced on each rebuild.
	/// </summary>
	private List<GameObject> mToggleItems;
	
	/// <summary>
	/// False while a breadcrumb move or scale tween runs; menuOnClick restores input at its end
	/// only while this is true.
	/// </summary>
	private bool mAnimationFinish = true;
	
	/// <summary>
	/// Guards the toggle handlers from acting on the value change or click caused by rebuilding the
	/// toggles; setVelbebexHolder sets it while it rebuilds them.
	/// </summary>
	private bool mInit = true;
	// Use this for initialization
	void Start () {
		mInit = true;
		mToggleItems = new List<GameObject>();
	}
	
	/// <summary>
	/// Resets the stack and starts over at the root. The first button shows the root at the third
	/// slot, and the toggles list the root's children with the first one starting active. The other
	/// buttons are parked hidden at the fourth slot. Reading mToggleItems[0] needs the root to have
	/// at least one child.
	/// </summary>
	public void initMenu() { 
		Debug.Log("initMenu");
		mManager.clickBack(0);
		mFirstButton.transform.localRotation = THIRD_MOVIE_MENU_ROTATE_VECTOR;
		mFirstButton.transform.localPosition = THIRD_MOVIE_MENU_POSITION_VECTOR;
		UIEventListener.Get(mFirstButton).onClick = menuOnClick;
		mFirstButton.SetActive(true);
		mFirstButtonCompent = mFirstButton.GetComponent<MovieMenuButton>();
		mFirstButtonCompent.mDocModel = this.mManager.mParent;
		mFirstButtonCompent.setText(mManager.mParent.MDocumentName);
		mFirstButtonCompent.setSprite(mManager.mParent.MSpriteName);
		mManager.addState(mFirstButtonCompent.mDocModel);
		
		mVelbebexTVholder.SetActive(true);
		setVelbebexHolder();
		GameObject firstToggle = mToggleItems[0];
		UIToggle toggle = firstToggle.GetComponent<UIToggle>();
		toggle.startsActive = true;
		
		mSecondButton.transform.localRotation = FORTH_MOVIE_MENU_ROTATE_VECTOR;
		mSecondButton.transform.localPosition = FORTH_MOVIE_MENU_POSITION_VECTOR;
		UIEventListener.Get(mSecondButton).onClick = menuOnClick;
		mSecondButton.SetActive(false);
		mSecondButtonCompent = mSecondButton.GetComponent<MovieMenuButton>();
		
		mThirdButton.transform.localRotation = FORTH_MOVIE_MENU_ROTATE_VECTOR;
		mThirdButton.transform.localPosition = FORTH_MOVIE_MENU_POSITION_VECTOR;
		UIEventListener.Get(mThirdButton).onClick = menuOnClick;
		mThirdButton.SetActive(false);
		mThirdButtonCompent = mThirdButton.GetComponent<MovieMenuButton>();
		
		mForthButton.transform.localRotation = FORTH_MOVIE_MENU_ROTATE_VECTOR;
		mForthButton.transform.localPosition = FORTH_MOVIE_MENU_POSITION_VECTOR;
		UIEventListener.Get(mForthButton).onClick = menuOnClick;
		mForthButton.SetActive(false);
	}
	
	private void menuOnClick(GameObject obj) {
		
		if(obj == mFirstButton) {
			UIManager.Instance.uiCamera.eventReceiverMask = 0;

			// A first button holding the recommended entry restarts at the root and plays the
			// scale tween. onScaleTweenFinish then swaps the label and sprite and moves the button
			// back to the third slot.
			if(mFirstButtonCompent.mDocModel == mManager.mRecommendVideo) {
				mManager.clickBack(0);
				mFirstButtonCompent.mDocModel = this.mManager.mParent;
				
				mManager.addState(mFirstButtonCompent.mDocModel);
				mAnimationFinish = false;
				mFirstButtonTweenScale.PlayForward();
				setVelbebexHolder();
				

			} else if(mFirstButtonCompent.mDocModel == mManager.mParent) {
				// With deeper levels open, the stack is cut to the root alone and any shown
				// buttons slide to the fourth slot to be hidden. Already at the root, nothing
				// moves and input is restored below.
				if(mManager.getStateLevel() > 1) {
					mManager.clickBack(1);
					mAnimationFinish = false;
					TweenPosition.Begin(mFirstButton, 0.5f,THIRD_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
					
					if(mSecondButton.activeSelf) {
						TweenPosition.Begin(mSecondButton, 0.5f,FORTH_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
					}
					
					if(mThirdButton.activeSelf) {
						TweenPosition.Begin(mThirdButton, 0.5f,FORTH_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
					}
					
					setVelbebexHolder();
				} else{
					mAnimationFinish = true;
				}
			}
		} else if(obj == mSecondButton) {
			Debug.Log("mSecondButton");
			mAnimationFinish = false;
			// The second button sends the first back to the third slot and itself, plus the third
			// if shown, to the fourth slot to be hidden.
			TweenPosition.Begin(mFirstButton, 0.5f,THIRD_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
			TweenPosition.Begin(mSecondButton, 0.5f,FORTH_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
			
			if(mThirdButton.activeSelf) {
				TweenPosition.Begin(mThirdButton, 0.5f,FORTH_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
			}
			// The stack is trimmed before setVelbebexHolder so the toggles list the children of
			// the new top state.
			mManager.clickBack(1);
			
			setVelbebexHolder();
		} else if(obj == mThirdButton) {
			mAnimationFinish = false;
			
			// Steps back to the second level: each button moves one slot toward the fourth, the
			// third ending hidden, and the stack keeps its first two entries.
			TweenPosition.Begin(mFirstButton, 0.5f,SECOND_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
			TweenPosition.Begin(mSecondButton, 0.5f,THIRD_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
			TweenPosition.Begin(mThirdButton, 0.5f,FORTH_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
			mManager.clickBack(2);
			setVelbebexHolder();
		} else if(obj == mForthButton) {
			
		}

		// Paths that started a tween set the flag false, leaving input blocked until a tween
		// callback restores it.
		if(mAnimationFinish) {
			UIManager.Instance.uiCamera.eventReceiverMask = 512;
			UIManager.Instance.currentScreenId = VelbebexScreen.MovieChooserScreen;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Called when a tween ends, found through UITweener.current and matched by object name. When
	/// the first button's scale tween ends going forward, it swaps in the model's text and sprite,
	/// plays the scale in reverse and moves the button to the third slot, keeping input blocked.
	/// Any other ending restores input.
	/// </summary>
	public void onScaleTweenFinish() {
		Debug.Log("-- " + UITweener.current.name + " mAnimationFinish : " + mAnimationFinish);
		if(UITweener.current.name == mFirstButton.name && !mAnimationFinish && UITweener.current.direction == AnimationOrTween.Direction.Forward) {
			mFirstButtonCompent.setText(mFirstButtonCompent.mDocModel.MDocumentName);
			mFirstButtonCompent.setSprite(mFirstButtonCompent.mDocModel.MSpriteName);
			mFirstButtonTweenScale.PlayReverse();
			mAnimationFinish = false;
			TweenPosition.Begin(mFirstButton, 0.5f,THIRD_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
			mVelbebexTVholder.SetActive(true);
			return;
		} else if(UITweener.current.name == mVelbebexTVholder.name && !mAnimationFinish) {
			mAnimationFinish = true;
		}
		
		UIManager.Instance.uiCamera.eventReceiverMask = 512;
		UIManager.Instance.currentScreenId = VelbebexScreen.MovieChooserScreen;
		
	}
	
	/// <summary>
	/// Snaps the finished button's rotation to the slot it landed on, found by comparing its local
	/// position with each slot. A button landing on the fourth slot is deactivated instead. Input
	/// is restored on every call, not only after the last of the moves started together.
	/// </summary>
	public void onPositionTweenFinish() {
		if(UITweener.current.gameObject.transform.localPosition == FIRST_MOVIE_MENU_POSITION_VECTOR){
			UITweener.current.gameObject.transform.localRotation = FIRST_MOVIE_MENU_ROTATE_VECTOR;
		} else if(UITweener.current.gameObject.transform.localPosition == SECOND_MOVIE_MENU_POSITION_VECTOR) {
			UITweener.current.gameObject.transform.localRotation = SECOND_MOVIE_MENU_ROTATE_VECTOR;
		} else if(UITweener.current.gameObject.transform.localPosition == THIRD_MOVIE_MENU_POSITION_VECTOR) {
			UITweener.current.gameObject.transform.localRotation = THIRD_MOVIE_MENU_ROTATE_VECTOR;
		} else if(UITweener.current.gameObject.transform.localPosition == FORTH_MOVIE_MENU_POSITION_VECTOR){
			UITweener.current.gameObject.SetActive(false);
		}
		Debug.Log("onPositionTweenFinish");
		UIManager.Instance.uiCamera.eventReceiverMask = 512;
		UIManager.Instance.currentScreenId = VelbebexScreen.MovieChooserScreen;
	}
	
	public void onAlphaTweenFinish() {
		Debug.Log("onAlphaTweenFinish ");
		mAnimationFinish = true;
		if(mAnimationFinish) {
			UIManager.Instance.uiCamera.eventReceiverMask = 512;
			UIManager.Instance.currentScreenId = VelbebexScreen.MovieChooserScreen;
		}
	}

	
	/// <summary>
	/// Reacts to a toggle turning on, and the first call after mInit is set only clears the flag.
	/// At levels 1 and 2 it pushes the toggle's model and shows it on the next breadcrumb button.
	/// This matches onToggleClick, but without checking for children.
	/// </summary>
	public void onToggleValueChange() {
		if(mInit) {
			mInit = false;
			return ;
		}
		GameObject toggle = UIToggle.current.gameObject;
		Debug.Log("onToggleValueChange : " + UIToggle.current.value);
		if(UIToggle.current.value == true) {
			
			MovieMenuToggle movieMenuToggle = toggle.GetComponent<MovieMenuToggle>();
			
			// Level is the stack depth: at 1 only the root is open, so the chosen model fills the
			// second button; at 2 it fills the third. Every shown button shifts one slot toward
			// the first pose.
			int level = mManager.getStateLevel();
			if(level == 1) {
				mAnimationFinish = false;
				TweenPosition.Begin(mFirstButton, 0.5f,SECOND_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				
				mSecondButton.SetActive(true);
				TweenPosition.Begin(mSecondButton, 0.5f,THIRD_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				mSecondButtonCompent.mDocModel = movieMenuToggle.MDocmentModel;
				mSecondButtonCompent.setText(movieMenuToggle.MDocmentModel.MDocumentName);
				mSecondButtonCompent.setSprite(movieMenuToggle.MDocmentModel.MSpriteName);
				mManager.addState(movieMenuToggle.MDocmentModel);
				setVelbebexHolder();
				
			} else if(level == 2) {
				mAnimationFinish = false;
				TweenPosition.Begin(mFirstButton, 0.5f,FIRST_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				TweenPosition.Begin(mSecondButton, 0.5f,SECOND_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				
				mThirdButton.SetActive(true);
				TweenPosition.Begin(mThirdButton, 0.5f,THIRD_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				mThirdButtonCompent.mDocModel = movieMenuToggle.MDocmentModel;
				mThirdButtonCompent.setText(movieMenuToggle.MDocmentModel.MDocumentName);
				mThirdButtonCompent.setSprite(movieMenuToggle.MDocmentModel.MSpriteName);
				mManager.addState(movieMenuToggle.MDocmentModel);
				setVelbebexHolder();
			} else if(level == 3) {
				
			} else if(level == 4) {
				
			}
		}
	}
	
	private void onToggleClick(GameObject toggle) {
		if(mInit) {
			mInit = false; 
			return ;
		}
		MovieMenuToggle movieMenuToggle = toggle.GetComponent<MovieMenuToggle>();
		int level = mManager.getStateLevel();
		Debug.Log("onToggleClick : " + level);
		// A model with at least one child opens a deeper level; one without children is a final
		// choice handled in the branch below.
		if(movieMenuToggle.MDocmentModel != null && movieMenuToggle.MDocmentModel.MChildModel != null && movieMenuToggle.MDocmentModel.MChildModel.Count > 0) {
			if(level == 1) {
				mAnimationFinish = false;
				TweenPosition.Begin(mFirstButton, 0.5f,SECOND_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				
				mSecondButton.SetActive(true);
				TweenPosition.Begin(mSecondButton, 0.5f,THIRD_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				mSecondButtonCompent.mDocModel = movieMenuToggle.MDocmentModel;
				mSecondButtonCompent.setText(movieMenuToggle.MDocmentModel.MDocumentName);
				mSecondButtonCompent.setSprite(movieMenuToggle.MDocmentModel.MSpriteName);
				mManager.addState(movieMenuToggle.MDocmentModel);
				setVelbebexHolder();
				
			} else if(level == 2) {
				mAnimationFinish = false;
				TweenPosition.Begin(mFirstButton, 0.5f,FIRST_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				TweenPosition.Begin(mSecondButton, 0.5f,SECOND_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				
				mThirdButton.SetActive(true);
				TweenPosition.Begin(mThirdButton, 0.5f,THIRD_MOVIE_MENU_POSITION_VECTOR).onFinished.Add(new EventDelegate(onPositionTweenFinish));
				mThirdButtonCompent.mDocModel = movieMenuToggle.MDocmentModel;
				mThirdButtonCompent.setText(movieMenuToggle.MDocmentModel.MDocumentName);
				mThirdButtonCompent.setSprite(movieMenuToggle.MDocmentModel.MSpriteName);
				mManager.addState(movieMenuToggle.MDocmentModel);
				setVelbebexHolder();
			} else if(level == 3) {
				
			} else if(level == 4) {
				
			}
		} else if(movieMenuToggle.MDocmentModel != null) {
			// getVideoState returns null at level 1, so a final choice there starts a new state
			// with its id as the type. At level 2 its id becomes the style, and at level 3 the
			// order.
			VideoStateModel stateModel = mManager.getVideoState();
			if(stateModel == null) {
				stateModel = new VideoStateModel();
				stateModel.type = movieMenuToggle.MDocmentModel.MDocumentId;
				stateModel.style = null;
				stateModel.order = null;
			} else if(level == 2) {
				stateModel.style = movieMenuToggle.MDocmentModel.MDocumentId;
				stateModel.order = null;
			} else if(level ==3 ){
				stateModel.order = movieMenuToggle.MDocmentModel.MDocumentId;
			}
		}
	}
	
	/// <summary>
	/// Shows the holder after the given number of seconds and plays its position tween forward.
	/// </summary>
	IEnumerator delayPlayVelbebexHolder(float delay) {
		yield return new WaitForSeconds(delay);
		mVelbebexTVholder.SetActive(true);
		mVelbebexTVHolderTweenPosition.PlayForward();
	}
	
	
	/// <summary>
	/// Replaces the toggles with one per child of the top stack entry, in list order, under
	/// ToggleGroup. If the stack is empty or the top entry has no child list, it returns first and
	/// the old toggles stay.
	/// </summary>
	private void setVelbebexHolder() {
		ArrayList sortedList = mManager.getSortedList();
		if(sortedList == null) {
			return ;
		}
		foreach(GameObject obj in mToggleItems) {
			GameObject.Destroy(obj);
		}
		mInit = true;
		mToggleItems.Clear();
		for(int i = 0; i < sortedList.Count; ++i) {
			GameObject toggleItem = GameObject.Instantiate(Toggle) as GameObject;
			// Setting the parent keeps the world pose, so local scale, position and rotation are
			// reset right after it.
			toggleItem.transform.parent = ToggleGroup.transform;
			toggleItem.SetActive(true);


			toggleItem.transform.localScale = new Vector3(1f, 1f, 1f);
			toggleItem.transform.localPosition = new Vector3(0f, 0f, 0f);
			toggleItem.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			MovieMenuToggle item = toggleItem.GetComponent<MovieMenuToggle>();
			item.MDocmentModel = sortedList[i] as DocumentModel;
			item.setText( item.MDocmentModel.MDocumentName);
			toggleItem.name = item.MDocmentModel.MDocumentId;
			UIEventListener.Get(toggleItem).onClick = onToggleClick;
			mToggleItems.Add(toggleItem);
		}
		mInit = false;
	}
}
