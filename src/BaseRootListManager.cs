/*
 * Pages through content by rotating three child lists through left, center and right slots,
 * animating position and alpha with NGUI tweens. A subclass calls InitObject first to bind the
 * three GameObjects and their ChildListPosCtrl and ChildListManager components. It then calls
 * InitPos to store the slot positions, and the other methods dereference those fields. Each list's
 * ChildListPosCtrl.ListPosOrder is the shared state that says which list is in the center, and the
 * data, query and fade methods act on that list. Turns and style changes set
 * GlobalClass.ListAnimationRunning and use Invoke to schedule a cleanup by method name that clears
 * the flag once the tween time has passed.
 */
using UnityEngine;
using DG.Tweening;

public class BaseRootListManager : MonoBehaviour
{
	/* list manager */
	public const int RecyledListCount = 3; // max count = 3 for circular display list

	/* publicNode */
	private GameObject list1Obj;
	private GameObject list2Obj;
	private GameObject list3Obj;

	/// <summary>
	/// Each list's ChildListPosCtrl holds the slot that list occupies; after InitPos, ResetP or any
	/// turn, the three values are a permutation of left, center and right.
	/// </summary>
	private ChildListPosCtrl list1PosCtrl;
	private ChildListPosCtrl list2PosCtrl;
	private ChildListPosCtrl list3PosCtrl;

	/* position */
	private Vector3 posLeft;
	private Vector3 posCenter;
	private Vector3 posRight;

	private ChildListManager mChildListManager1;
	private ChildListManager mChildListManager2;
	private ChildListManager mChildListManager3;

	/// <summary>
	/// Fade-out time for ChangeStylesP; ShowNewStyleP is invoked after the same delay, once the
	/// fade has finished.
	/// </summary>
	private float disappearDurTime = 0.2f;
	/// <summary>
	/// Slide time for TurnLeft and TurnRight; ResetAnimationFlag is invoked after the same delay,
	/// so the animation flag clears as the tweens end.
	/// </summary>
	private float durationTime = 0.3f;

	private float alpha0 = 0f;
	private float alpha1 = 1f;

	/// <summary>
	/// Number, 1 to 3, of the list that sat in the center before the last turn; 2 matches the
	/// layout ResetP sets, with list2 in the center.
	/// </summary>
	private int lastCenter = 2;

	void Awake ()
	{
	}
	
	void Start ()
	{
	}

	/* init objects position */
	protected void InitPos (Vector3 leftPos, Vector3 centerPos, Vector3 rightPos)
	{
		posLeft = leftPos;
		posCenter = centerPos;
		posRight = rightPos;
		Debug.Log ("BaseRootListManager--> posLeft-- X: " + posLeft.x + "-- Y: " + posLeft.y + "-- Z: " + posLeft.z);
		Debug.Log ("BaseRootListManager--> posCenter-- X: " + posCenter.x + "-- Y: " + posCenter.y + "-- Z: " + posCenter.z);
		Debug.Log ("BaseRootListManager--> posRight-- X: " + posRight.x + "-- Y: " + posRight.y + "-- Z: " + posRight.z);
		
		
		// Requires InitObject first, since it writes through the PosCtrl fields; it records the
		// default layout but does not move any object.
		list1PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_LEFT;
		list2PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Center;
		list3PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Right;

	}

	protected void InitObject (GameObject list1, GameObject list2, GameObject list3)
	{
		list1Obj = list1;
		list2Obj = list2;
		list3Obj = list3;
		// Each list object needs both a ChildListPosCtrl and a ChildListManager; a missing
		// component leaves a null field that later calls would throw on.
		list1PosCtrl = list1Obj.GetComponent<ChildListPosCtrl> ();
		list2PosCtrl = list2Obj.GetComponent<ChildListPosCtrl> ();
		list3PosCtrl = list3Obj.GetComponent<ChildListPosCtrl> ();
		mChildListManager1 = list1Obj.GetComponent<ChildListManager> ();
		mChildListManager2 = list2Obj.GetComponent<ChildListManager> ();
		mChildListManager3 = list3Obj.GetComponent<ChildListManager> ();
	}

	protected void SetAdapterP (MBaseAdapter adapter)
	{
		// All three lists share one adapter, so whichever list rotates into the center can render
		// any page.
		mChildListManager1.SetAdapter (adapter);
		mChildListManager2.SetAdapter (adapter);
		mChildListManager3.SetAdapter (adapter);

	}

	protected void NotifyDataSetChangeP (int page)
	{
		// Only the center list is refreshed; side lists keep their posters until cleared, and
		// nothing happens if no list is marked center.
		if (list1PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
			mChildListManager1.NotifyDataSetChange (page);
		}
		else if (list2PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
			mChildListManager2.NotifyDataSetChange (page);
		}
		else if (list3PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
			mChildListManager3.NotifyDataSetChange(page);
		}
	}

	protected ChildListManager GetCurShowChildListManagerP()
	{
		if (list1PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
			return mChildListManager1;
		}
		else if (list2PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
			return mChildListManager2;
		}
		else if(list3PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
			return mChildListManager3;
		}
		// Reached when no list's ListPosOrder equals POS_Center, so callers may receive null.
		return null;
	}

	protected void ClearStateP ()
	{
		// ResetPoster calls the adapter's ClearView on every poster, so SetAdapterP must have run
		// before this.
		mChildListManager1.ResetPoster ();
		mChildListManager2.ResetPoster ();
		mChildListManager3.ResetPoster ();

		// Matches ResetP, which HRootListManager.ClearState calls just before this and which
		// leaves list2 in the center.
		lastCenter = 2;
	}

	/// <summary>
	/// Fades out the list in the center slot over disappearDurTime, then ShowNewStyleP
	/// clears it and restores its alpha; the animation flag blocks input meanwhile.
	/// </summary>
	protected void ChangeStylesP ()
	{
		switch (GetCenterListNo ()) {
		case 1:
			GlobalClass.ListAnimationRunning = true;
			TweenAlpha.Begin (list1Obj, disappearDurTime, alpha0);
			// Invoke looks the method up by name, so renaming ShowNewStyleP needs this string
			// changed too; the delay equals the fade time.
			Invoke("ShowNewStyleP", disappearDurTime);
			break;
		case 2:
			GlobalClass.ListAnimationRunning = true;
			TweenAlpha.Begin (list2Obj, disappearDurTime, alpha0);
			Invoke("ShowNewStyleP", disappearDurTime);
			break;
		case 3:
			GlobalClass.ListAnimationRunning = true;
			TweenAlpha.Begin (list3Obj, disappearDurTime, alpha0);
			Invoke("ShowNewStyleP", disappearDurTime);
			break;
		default:
			break;
		}
	}

	private int GetCenterListNo ()
	{
		ChildListManager center = GetCurShowChildListManagerP ();
		// Maps the center manager to its list number, e.g. mChildListManager3 gives 3; 0 means no
		// list is center, which every caller's switch ignores.
		return center == mChildListManager1 ? 1 : center == mChildListManager2 ? 2 : center == mChildListManager3 ? 3 : 0;
	}

    protected void ShowNewStyleP()
	{
		GlobalClass.ListAnimationRunning = false;

		// The center is looked up again rather than remembered; because ChangeStylesP set the
		// animation flag, HRootListManager refused turns during the fade, so this finds the same
		// list.
		switch (GetCenterListNo ()) {
		case 1:
			mChildListManager1.ClearPosters();
			// A zero duration snaps alpha back to 1 at once, leaving the emptied list visible for
			// new posters.
			TweenAlpha.Begin(list1Obj, 0, alpha1);
			break;
		case 2:
			mChildListManager2.ClearPosters ();
			TweenAlpha.Begin (list2Obj, 0, alpha1);
			break;
		case 3:
			mChildListManager3.ClearPosters ();
			TweenAlpha.Begin (list3Obj, 0, alpha1);
			break;
		default:
			break;
		}
	}

	protected void ResetP ()
	{
		// Zero-duration tweens jump the lists straight to the default layout, which the orders
		// below then record.
		TweenPosition.Begin (list1Obj, 0, posLeft);
		TweenPosition.Begin (list2Obj, 0, posCenter);
		TweenPosition.Begin (list3Obj, 0, posRight);

        list1PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_LEFT;
        list2PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Center;
        list3PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Right;
    }

	private void ResetAnimationFlag ()
	{
		GlobalClass.ListAnimationRunning = false;

		// Clearing waits until the slide and fade to alpha 0 have finished, so the outgoing list
		// keeps its posters while it is still visible.
		switch (lastCenter) {
		case 1:
			mChildListManager1.ClearPosters ();
			break;
		case 2:
			mChildListManager2.ClearPosters ();
			break;
		case 3:
			mChildListManager3.ClearPosters();
			break;
		default:
			break;
		}
	}

	protected void ShowBothSideList ()
	{
		Debug.Log ("BaseRootListManager--> ShowBothSideList");
		// Empties every list and shows only list2 at full alpha, assuming list2 is in the center,
		// as ResetP leaves it just before this in ShowList.
		mChildListManager1.ClearPosters ();
		mChildListManager2.ClearPosters ();
		mChildListManager3.ClearPosters ();

		TweenAlpha.Begin (list1Obj, 0, alpha0);
		TweenAlpha.Begin (list2Obj, 0, alpha1);
		TweenAlpha.Begin (list3Obj, 0, alpha0);
		

	}

	 protected void HideBothSideList ()
	{
		Debug.Log ("BaseRootListManager--> HideBothSideList");
		// Only posters are cleared; alpha and positions stay as they are.
		mChildListManager1.ClearPosters ();
		mChildListManager2.ClearPosters ();
		mChildListManager3.ClearPosters ();

	}

	
	protected void TurnLeft ()
	{
		// Rotates every list one slot leftward: the center list goes left, the right list becomes
		// center and the left list wraps to the right. Example: with list2 in the center, list2
		// goes left, list3 goes to the center and list1 goes right. Only the new center fades to
		// alpha 1.
		if (list1PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
			Debug.Log ("BaseRootListManager->TurnLeft-->-----1111 ");
            // Set before the tweens start, so input handlers that check this flag ignore further
            // turns until ResetAnimationFlag clears it.
            GlobalClass.ListAnimationRunning = true;

			TweenPosition.Begin (list1Obj, durationTime, posLeft);
			TweenPosition.Begin (list2Obj, durationTime, posCenter);
			TweenPosition.Begin (list3Obj, durationTime, posRight);
			TweenAlpha.Begin (list1Obj, durationTime, alpha0);
			TweenAlpha.Begin (list2Obj, durationTime, alpha1);
			TweenAlpha.Begin (list3Obj, durationTime, alpha0);
	
			// Orders change at once while the tweens are still running, so
			// GetCurShowChildListManagerP already returns the incoming list.
			list1PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_LEFT;
			list2PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Center;
			list3PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Right;

			// Records the list that just left the center, so ResetAnimationFlag knows which one
			// to clear.
			lastCenter = 1;
			Invoke("ResetAnimationFlag", durationTime);
		}
		else if (list2PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
            Debug.Log("BaseRootListManager->TurnLeft--> Left-----2222 ");
            GlobalClass.ListAnimationRunning = true;

            TweenPosition.Begin (list2Obj, durationTime, posLeft);
			TweenPosition.Begin (list3Obj, durationTime, posCenter);
			TweenPosition.Begin (list1Obj, durationTime, posRight);
			TweenAlpha.Begin (list2Obj, durationTime, alpha0);
			TweenAlpha.Begin (list3Obj, durationTime, alpha1);
			TweenAlpha.Begin (list1Obj, durationTime, alpha0);

			list2PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_LEFT;
			list3PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Center;
			list1PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Right;

			lastCenter = 2;
			Invoke("ResetAnimationFlag", durationTime);

		}
		else if (list3PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
            Debug.Log("BaseRootListManager->TurnLeft--> Left-----3333 ");
            GlobalClass.ListAnimationRunning = true;

            TweenPosition.Begin (list3Obj, durationTime, posLeft);
			TweenPosition.Begin (list1Obj, durationTime, posCenter);
			TweenPosition.Begin (list2Obj, durationTime, posRight);
			TweenAlpha.Begin (list3Obj, durationTime, alpha0);
			TweenAlpha.Begin (list1Obj, durationTime, alpha1);
			TweenAlpha.Begin (list2Obj, durationTime, alpha0);

			list3PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_LEFT;
			list1PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Center;
			list2PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Right;

			lastCenter = 3;
			Invoke("ResetAnimationFlag", durationTime);

		}

	}

	protected void TurnRight ()
	{
		// Mirror of TurnLeft: the center list goes right, the left list becomes center and the
		// right list wraps to the left. Example: with list1 in the center, list1 goes right, list3
		// goes to the center and list2 goes left.
		if (list1PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
            Debug.Log("BaseRootListManager->TurnRight-->-----1111 ");
            GlobalClass.ListAnimationRunning = true;

            TweenPosition.Begin (list1Obj, durationTime, posRight);
			TweenPosition.Begin (list3Obj, durationTime, posCenter);
			TweenPosition.Begin (list2Obj, durationTime, posLeft);
			TweenAlpha.Begin (list1Obj, durationTime, alpha0);
			TweenAlpha.Begin (list3Obj, durationTime, alpha1);
			TweenAlpha.Begin (list2Obj, durationTime, alpha0);

			list1PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Right;
			list3PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Center;
			list2PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_LEFT;

			lastCenter = 1;
			Invoke("ResetAnimationFlag", durationTime);
		}
		else if (list2PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
            Debug.Log("BaseRootListManager->TurnRight-->-----2222 ");
            GlobalClass.ListAnimationRunning = true;

            TweenPosition.Begin (list2Obj, durationTime, posRight);
			TweenPosition.Begin (list1Obj, durationTime, posCenter);
			TweenPosition.Begin (list3Obj, durationTime, posLeft);
			TweenAlpha.Begin (list2Obj, durationTime, alpha0);
			TweenAlpha.Begin (list1Obj, durationTime, alpha1);
			TweenAlpha.Begin (list3Obj, durationTime, alpha0);

			list2PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Right;
			list1PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Center;
			list3PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_LEFT;

			lastCenter = 2;
			Invoke("ResetAnimationFlag", durationTime);

		}
		else if (list3PosCtrl.ListPosOrder.Equals(Constant.ListPosOrder.POS_Center))
		{
            Debug.Log("BaseRootListManager->TurnRight-->-----3333 ");
            GlobalClass.ListAnimationRunning = true;

            TweenPosition.Begin (list3Obj, durationTime, posRight);
			TweenPosition.Begin (list2Obj, durationTime, posCenter);
			TweenPosition.Begin (list1Obj, durationTime, posLeft);
			TweenAlpha.Begin (list3Obj, durationTime, alpha0);
			TweenAlpha.Begin (list2Obj, durationTime, alpha1);
			TweenAlpha.Begin (list1Obj, durationTime, alpha0);

			list3PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Right;
			list2PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_Center;
			list1PosCtrl.ListPosOrder = Constant.ListPosOrder.POS_LEFT;

			lastCenter = 3;
			Invoke("ResetAnimationFlag", durationTime);

		}

	}
}
