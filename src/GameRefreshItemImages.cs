/*
 * Downloads a game's images into the shared allGames entries of GameItemsLoop and cycles them on a
 * UITexture every three seconds. A slot that still holds the default poster counts as not loaded.
 * A per-slot loading flag is set before each download coroutine starts and cleared when it ends,
 * so a repeat call does not start a second download for the same slot. Only the main image
 * download calls notify on GameItemsLoop when it finishes; the other slots are just stored.
 * StartLoop, StopLoop and ResetLoop drive the rotation and keep the page indicators in step.
 */
using UnityEngine;
using System.Collections;

public class GameRefreshItemImages : MonoBehaviour {
	
	public GameObject PageIndicators;
	private string currentURL;
	private UITexture uiTexture;
	
	public GameItemsLoop MainMonoBehaviour;
	
	bool isLooping = false;
	Coroutine timerCoroutine;
	
	int loopImageIndex = 0;
	
	// Use this for initialization
	void Start () {
		uiTexture = gameObject.GetComponentInChildren<UITexture>();
	}
	
	/**
	 * Get New Texture from server and refresh the main image
	 */	
	public void GetAndRefreshItemImages(int gameIndexInAllgamesList, string url) {
		
		//拿到数据的话，不加载，拿不到数据的话，启线程去加载线程
		if(MainMonoBehaviour.allGames[gameIndexInAllgamesList].GetLoopImagesDictionary()[0] == (Resources.Load("Games/game_poster_default") as Texture2D) 
		   && !MainMonoBehaviour.allGames[gameIndexInAllgamesList].GetLoopImagesLoadingState()[0]) {	
			// Slot 0 is the main image. Its flag is set before the coroutine starts, so a second
			// call made while it is still downloading takes the else branch and only notifies.
			VelbebexDebug.Log("Start coroutine to get Main texture!");
			MainMonoBehaviour.allGames[gameIndexInAllgamesList].SetLoopImagesLoadingState(0,true);
			StartCoroutine(GetNetworkImages(gameIndexInAllgamesList, url));
		} else {
			VelbebexDebug.Log("Texture of game in allgame list has got already,just refresh images!");
			MainMonoBehaviour.notify();	
		}
	}
	
	IEnumerator GetNetworkImages(int gameIndexInAllgamesList, string url) {
		WWW www = new WWW(url);
		yield return www;
		
		
		MainMonoBehaviour.allGames[gameIndexInAllgamesList].SetLoopImagesLoadingState(0,false);
		VelbebexDebug.Log("GetNetworkImages result " + gameIndexInAllgamesList + " url " + url);
		Texture TempTexture = www.texture;
		
		// WWW returns an 8x8 texture when the response is not a valid image, so that case falls
		// back to the default poster. The load checks then still treat the slot as not loaded.
		if(TempTexture.width == 8 && TempTexture.height == 8){
			TempTexture = Resources.Load("Games/game_poster_default") as Texture2D;
		}
		MainMonoBehaviour.allGames[gameIndexInAllgamesList].SetLoopImagesDictionary(0, TempTexture);
		MainMonoBehaviour.notify();
	}
	
	public void ResetItemImage() {
	
	}

	/**
	 * Get the loop textures from server that are not loaded yet
	 */
	public void GetAndRefreshItemImagesLoop(int gameIndexInAllgamesList, string gameId, string[] urlArray) {
		//动态填充textureDic与旋转时设置textureList
		for (int k = 0; k < MainMonoBehaviour.allGames[gameIndexInAllgamesList].GetGameImagesUrl().Length; k++){

			// Only slots that still hold the default poster and are not already downloading get a
			// coroutine. Urls come from the stored game, while urlArray only sets the indicator
			// count below.
			if(MainMonoBehaviour.allGames[gameIndexInAllgamesList].GetLoopImagesDictionary()[k] == (Resources.Load("Games/game_poster_default") as Texture2D)
			   && !MainMonoBehaviour.allGames[gameIndexInAllgamesList].GetLoopImagesLoadingState()[k]) {

				MainMonoBehaviour.allGames[gameIndexInAllgamesList].SetLoopImagesLoadingState(k,true);
				StartCoroutine(GetNetworkImagesLoop(gameIndexInAllgamesList, MainMonoBehaviour.allGames[gameIndexInAllgamesList].GetGameImagesUrl()[k], k));
			} 
		}
		PageIndicators.GetComponent<GamePageIndicators>().SetIndicatorCount(urlArray.Length);
	}

	IEnumerator GetNetworkImagesLoop(int gameIndexInAllgamesList, string url, int indexForLoadingState) {
		
		WWW www = new WWW(url);
		yield return www;
		
		MainMonoBehaviour.allGames[gameIndexInAllgamesList].SetLoopImagesLoadingState(indexForLoadingState,false);
		
		VelbebexDebug.Log("GetNetworkImagesLoop result " + gameIndexInAllgamesList + " url " + url);
		Texture TempTexture = www.texture;
		
		if(TempTexture.width == 8 && TempTexture.height == 8){
			TempTexture = Resources.Load("Games/game_poster_default") as Texture2D;
		}
		
		// There is no notify here, so a finished loop image appears only when Timer_Elapsed next
		// reaches its index.
		MainMonoBehaviour.allGames[gameIndexInAllgamesList].SetLoopImagesDictionary(indexForLoadingState, TempTexture);
	}
	
	public void StartLoop(int gameIndexInAllgamesList) {
		VelbebexDebug.Log("StartLoop-----");
		isLooping = true;
		timerCoroutine = StartCoroutine(InnerLoop(gameIndexInAllgamesList));
	}	
	
	IEnumerator InnerLoop(int gameIndexInAllgamesList) {
		while(isLooping){
			
			yield return new WaitForSeconds(3);
			Timer_Elapsed(gameIndexInAllgamesList);
		}
	}
	
	void Timer_Elapsed(int gameIndexInAllgamesList) {

		// With three images the index runs 1, 2, 0, 1 and so on. The first switch comes after a
		// three-second wait, so image 0 shows first; a dictionary with zero entries would make the
		// modulo throw.
		loopImageIndex = (loopImageIndex + 1) % MainMonoBehaviour.allGames[gameIndexInAllgamesList].GetLoopImagesDictionary().Count;
		
		VelbebexDebug.Log("index of game in allgames list is:" + gameIndexInAllgamesList + ",loopImageIndex:" + loopImageIndex);
				
		uiTexture.mainTexture = MainMonoBehaviour.allGames[gameIndexInAllgamesList].GetLoopImagesDictionary()[loopImageIndex];
		PageIndicators.GetComponent<GamePageIndicators>().UpdateIndicatorState(loopImageIndex);
	}
	
	public void StopLoop() {
		isLooping = false;	
		if(timerCoroutine != null) {
			StopCoroutine(timerCoroutine);
		}
	}
	
	public bool IsImagesLooping() {
		return isLooping;
	}	
	
	/// <summary>
	/// This stops the running coroutine and clears the flag, so the loop ends at once.
	/// </summary>
	public void ResetLoop() {
		loopImageIndex = 0;
		PageIndicators.GetComponent<GamePageIndicators>().ResetIndicatorState();
		StopLoop();
	}
	
	public int GetCurLoopImageIndex() {
		return loopImageIndex;
	}
	
	void OnDisable() {

	}

	void OnDestroy() {
		this.StopLoop();
	}
}
