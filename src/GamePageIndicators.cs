/*
 * Shows one dot per loop image by setting UISprite alpha on a fixed array of indicator objects.
 * SetIndicatorCount must run before UpdateIndicatorState, because the highlight loop stops at
 * indicatorCount, which starts at zero.
 */
using UnityEngine;
using DG;
using DG.Tweening;

public class GamePageIndicators : MonoBehaviour {

	int indicatorCount;
	public GameObject[] indicators;

	// Use this for initialization
	void Start () {
		ResetIndicatorState();
	}

	public void UpdateIndicatorState(int highLightIndex) {
		
		VelbebexDebug.Log("UpdateIndicatorState: highLightIndex:" + highLightIndex);
		for(int i = 0; i < indicatorCount; i ++) {
			if(i == highLightIndex) {
				indicators[i].GetComponent<UISprite>().alpha = 1.0f;
			} else {
				indicators[i].GetComponent<UISprite>().alpha = 0.5f;
			}
			
		}
	}
	
	public void ResetIndicatorState() {
		
		for(int i = 0; i < indicators.Length; i ++) {

			if(i == 0) {
				indicators[i].GetComponent<UISprite>().alpha = 1.0f;
			} else {
				// After a reset only the first dot is visible; the others stay hidden until
				// UpdateIndicatorState dims them to 0.5.
				indicators[i].GetComponent<UISprite>().alpha = 0.0f;		
			}
		}
	}

	public void SetIndicatorCount(int count) {
		this.indicatorCount = count;
		int distance = indicators.Length - count;
		for(int i = count; i < indicators.Length; i ++) {
			indicators[i].GetComponent<UISprite>().alpha = 0.0f;
		}

		// A duration of zero moves the row at once; with 5 indicators and a count of 3, distance
		// is 2 and integer math gives 2*20/2 = 20 units to the right.
		this.gameObject.transform.DOLocalMoveX((float)(distance * 20/2), 0.0f);
	}

	void OnDisable() {
		VelbebexDebug.Log("GamePageIndicators Disable!");
	}
}
