/*
 * Shows a paged grid of download buttons for one medium and starts downloads when they are
 * clicked. showDownload clears the grid and requests the medium's data; onDataCallback passes a
 * successful response to httpCallBack, which parses it and calls show. show picks an episode
 * layout (tables A/B, 80 buttons per page) or an art layout (tables C/D, 16 per page) from the
 * media type, then fills the first page. Left and right input swap between the two tables of a
 * pair, so the new page slides in while the old one slides out. All methods share the posters
 * array, page counters and the mode flag isArt.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using LitJson;
using DG.Tweening;

public class DownloadList : MonoBehaviour {

	/// <summary>
	/// Filled through the ref parameter of getNetStatus in OnButtonClick; -1 is treated as having
	/// no network.
	/// </summary>
	private int NetStatus = -1;
	
	private const int EpisodeDefaultCount = 80;
	private const int ArtDefaultCount = 16;

	/// <summary>
	/// A and B take turns holding episode pages, and C and D take turns holding art pages;
	/// currentTransform points at whichever table is on screen.
	/// </summary>
	private GameObject tableA,tableB,tableC,tableD;
	/// <summary>
	/// page is 1-based, and totalPage is worked out from the list length in show. left() stops at
	/// totalPage and right() stops at 1.
	/// </summary>
	private int totalPage = 0,page = 1;
	private Transform currentTransform;
	/// <summary>
	/// Always holds the buttons of the most recently built table. The array length, 80 or 16, is
	/// set by show and must match the Create method that fills it.
	/// </summary>
	private GameObject[] posters;
	public GameObject prefabEpisode;
	public GameObject prefabArt;
	private GameObject rightarrow,leftarrow;  

	/// <summary>
	/// Left, middle and right slots, 250 units apart. The visible table rests at Vector3M, and
	/// paging slides tables between the side slots and the middle.
	/// </summary>
	private Vector3 Vector3L =  new Vector3(-351f,80f,0f);
	private Vector3 Vector3M = new Vector3(-101f,80f,0f);
	private Vector3 Vector3R = new Vector3(149f,80f,0f);


	private string media_type;
	private List<EpisodeModel> list;
	private bool isArt = false;
	private string imagelink,width,height;
	/// <summary>
	/// Paging input is ignored until a list has been shown.
	/// </summary>
	private bool visible = false;
	/// <summary>
	/// Set while a page slide is running and cleared 1.5 s later by AnimationComplete, so a second
	/// key press cannot start an overlapping slide.
	/// </summary>
	private bool isExecuteAnimation = false;
	
	/// <summary>
	/// Used both as the request tag sent to DetailsAPI and as the key that httpCallBack and
	/// onDataCallback match responses against.
	/// </summary>
	private string downloadlist = "downloadlist";
	
	private DetailsAPI detailsAPI;
	private DetailsModel DM;
	/// <summary>
	/// Kept so that onFreshDownloadlist can re-request the same medium after a timeout.
	/// </summary>
	private string mediumID;
	
	private Color32 HoverColor = new Color32(38,54,82,255);
	private Color32 NormalColor = new Color32(255,255,255,255);
	/// <summary>
	/// Set to 0 or 1 from the response strings and passed on to DetailsTool.startMission.
	/// </summary>
	private int is360,is3D;

	/// <summary>
	/// Result of showNetTips. 1 shows a warning and then downloads after a delay, 0 shows a toast
	/// and cancels, and any other value downloads at once.
	/// </summary>
	private int mShowNetTips = -1;
	
	// Use this for initialization
	void Start () 
	{
		// The lookups are by full hierarchy path, so renaming or moving any of these objects makes
		// Find return null and breaks every later method.
		tableA = GameObject.Find ("UI Root/Movie/DetailUp/DownloadList/PanleForEpisode/TableA");
		tableB = GameObject.Find ("UI Root/Movie/DetailUp/DownloadList/PanleForEpisode/TableB");
		tableC = GameObject.Find ("UI Root/Movie/DetailUp/DownloadList/PanelForArt/TableC");
		tableD = GameObject.Find ("UI Root/Movie/DetailUp/DownloadList/PanelForArt/TableD");

		rightarrow = GameObject.Find("UI Root/Movie/DetailUp/DownloadList/RightArrow");
		leftarrow = GameObject.Find("UI Root/Movie/DetailUp/DownloadList/LeftArrow");
		rightarrow.SetActive(false);
		leftarrow.SetActive(false);
		detailsAPI = new DetailsAPI ();
		
		// These are static events, so OnDestroy removes both handlers again.
		InputManager.OnLeft += left;
		InputManager.OnRight += right;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Entry point: empties the grid, sets the title, and then requests the medium tagged with
	/// downloadlist. The reply arrives through onDataCallback.
	/// </summary>
	public void showDownload(string mid)
	{
		clearData ();
		//set titlebar content
		TitleBarManager.updateTitleContent(Localization.Get("Detail_downloadlist"));
		// Stored before the request so that a timeout retry can reuse it.
		mediumID = mid;
		detailsAPI.getMedium (downloadlist,mediumID);
		DetailsAPI.onDataCallback += onDataCallback;
	}
	
	/// <summary>
	/// Handles one response. The handler is removed first, so each showDownload call processes at
	/// most one successful reply.
	/// </summary>
	public void httpCallBack(string key,string result){
		Debug.Log ("result  "+ result);
		DetailsAPI.onDataCallback -= onDataCallback;
		// The literal "error" and a JSON status of "error" both abort without touching the UI, so
		// the panel keeps its previous, cleared state.
		if (result.Equals ("error")) {
			Debug.Log ("httpCallBack "+key+"result error ...");
			return;
		}
		JsonData parseData = JsonMapper.ToObject (result);
		if(parseData["status"].ToString().Equals("error")){
			Debug.Log (key+" result -> json data error ...");
			return;
		}
		
		// Only the downloadlist key is handled. On a good parse the panel is activated and faded
		// to full alpha over 0.3 s before the buttons are built.
		if(key.Equals(downloadlist)){
			DM = DetailsModel.parseJson(result, key);
			if(DM == null){return;}
			gameObject.SetActive(true);
			TweenAlpha.Begin (gameObject, 0.3f, 1f);
			show(DM.media_type,DM.imagelink,DM.width,DM.height,DM.immersive,DM.tridimensional,DM.list);
			setVisbile(true);
		}
	}
	
	public void httpCallBack(string result){
		
	}
	
	public void setVisbile(bool f){
		visible = f;
	}
	
	/// <summary>
	/// Destroys the buttons of all four tables, hides both arrows and resets the page to 1 and both
	/// flags to 0. Table A and C go back to the middle slot; B and D are repositioned by the paging
	/// code before each use.
	/// </summary>
	public void clearData(){
		DeleteAllChildren (tableA.transform);
		DeleteAllChildren (tableB.transform);
		DeleteAllChildren (tableC.transform);
		DeleteAllChildren (tableD.transform);
		
		if(rightarrow.activeSelf){
			rightarrow.SetActive(false);
		}
		if(leftarrow.activeSelf){
			leftarrow.SetActive(false);
		}
		page = 1;
		totalPage = 1;
		is3D = 0;
		is360 = 0;
		tableA.transform.localPosition = Vector3M;
		tableC.transform.localPosition = Vector3M;
		Debug.Log ("Downloadlist clearData  !!!!!");
	}

	/// <summary>
	/// Creates exactly 80 episode buttons under the given table, named "0" to "79" and labelled "1"
	/// to "80". setEpisodeTable later relabels or hides them for the current page.
	/// </summary>
	public void CreateEpisodePosters(Transform transform)
	{
		for (int i = 0; i < EpisodeDefaultCount; i++)
		{
			GameObject cloneWidget = GameObject.Instantiate(prefabEpisode) as GameObject;
			cloneWidget.name = i.ToString();
			cloneWidget.transform.parent = transform;
			// The collider is sized from the prefab's widget so the whole button area receives
			// hover and click.
			cloneWidget.GetComponent<BoxCollider>().size = new Vector3(prefabEpisode.GetComponent<UIWidget>().width,prefabEpisode.GetComponent<UIWidget>().height,1);
			cloneWidget.transform.localScale = new Vector3(1,1,1);
			cloneWidget.SetActive(true);
			// Overwrites the shared array, so after a page swap posters refers to the new table's
			// buttons only.
			posters[i] = cloneWidget;
			posters[i].GetComponentInChildren<UILabel>().text = (i + 1).ToString();
		}
	}

	/// <summary>
	/// Same as CreateEpisodePosters, but builds 16 art buttons from prefabArt.
	/// </summary>
	public void CreateArtPosters(Transform transform)
	{
		for (int i = 0; i < ArtDefaultCount; i++)
		{
			GameObject cloneWidget = GameObject.Instantiate(prefabArt) as GameObject;
			cloneWidget.name = i.ToString();
			cloneWidget.transform.parent = transform;
			cloneWidget.GetComponent<BoxCollider>().size = new Vector3(prefabArt.GetComponent<UIWidget>().width,prefabArt.GetComponent<UIWidget>().height,1);
			cloneWidget.transform.localScale = new Vector3(1,1,1);
			cloneWidget.SetActive(true);
			posters[i] = cloneWidget;
			posters[i].GetComponentInChildren<UILabel>().text = (i + 1).ToString();
		}
	}

	/** Deletes all children of the provided transform. */
	private void DeleteAllChildren(Transform container) 
	{
		// Build a list of child gameObjects
		List<GameObject> children = new List<GameObject>();
		// The children are collected first, because destroying a child while indexing the live
		// child list would shift the indices.
		for (int childNum = 0; childNum < container.childCount; childNum++)
		{
			children.Add(container.GetChild(childNum).gameObject);
		}
		// Destroy alll children of the container
		while (container.childCount > 0)
		{
			// The loop relies on DestroyImmediate detaching each child at once, so childCount
			// drops on each pass; a deferred Destroy would leave childCount unchanged within the
			// frame.
			GameObject child = children[0];
			children.RemoveAt(0);
			Object.DestroyImmediate(child);
		}
	}

	/// <summary>
	/// Puts every button at the table's origin; the UITable reposition requested in setEpisodeTable
	/// then lays them out in the grid.
	/// </summary>
	private void SetEpisodePosterPositions()
	{
		for (int i = 0; i < posters.Length; i++)
		{
			posters[i].transform.localPosition =new Vector3( 0f,0f,0f);
		}
	}

	private void SetArtPosterPositions()
	{
		for (int i = 0; i < posters.Length; i++)
		{
			posters[i].transform.localPosition =new Vector3( 0f,0f,0f);
		}
	}


	/// <summary>
	/// Stores the response data and rebuilds the first page. clearData runs again here, so calling
	/// show directly also starts from an empty grid on page 1.
	/// </summary>
	public void show(string mediatype,string imagelinks,string widths,string heights, string IS360,string IS3D,List<EpisodeModel> dl){
		media_type = mediatype;
		imagelink = imagelinks;
		width = widths;
		height = heights;
		list = dl;
		visible = true;
		Debug.Log ("list count === "+list.Count + " mediatype " + mediatype);
		//先清空数据
		clearData ();
		// Only the exact string "1" counts as true; anything else, including an empty string,
		// gives 0.
		if (IS360.Equals("1")) {
			is360 = 1;		
		}else{
			is360 = 0;
		}
		if (IS3D.Equals("1")) {
			is3D = 1;		
		}else{
			is3D = 0;
		}

		// Media type "1" or "5" uses the episode layout and "2" uses the art layout. Any other
		// type leaves the grid empty after clearData.
		if (media_type.Equals ("1")||media_type.Equals ("5")) {
			isArt =false;
			currentTransform = tableA.transform;
			posters = new GameObject[EpisodeDefaultCount];
			DeleteAllChildren (currentTransform);
			// This is a ceiling division. Example: 170 items gives 170 % 80 = 10, so totalPage = 2
			// + 1 = 3. Exactly 160 items gives 2, and 0 items gives 0.
			if (list.Count % EpisodeDefaultCount==0) {
				totalPage = list.Count/EpisodeDefaultCount;
			}else{
				totalPage = list.Count/EpisodeDefaultCount+1;
			}
			CreateEpisodePosters(tableA.transform);
			SetEpisodePosterPositions();
			setEpisodeTable (currentTransform);
		} else if (media_type.Equals ("2")) {
			isArt = true;
			currentTransform = tableC.transform;
			posters = new GameObject[ArtDefaultCount];
			// Same ceiling division with 16 per page. Example: 40 items gives 40 / 16 + 1 = 3
			// pages.
			if (list.Count % ArtDefaultCount==0) {
				totalPage = list.Count/ArtDefaultCount;
			}else{
				totalPage = list.Count/ArtDefaultCount+1;
			}
			DeleteAllChildren(currentTransform);
			CreateArtPosters(tableC.transform);
			SetArtPosterPositions();
			setArtTable(currentTransform);
		}
	}
	
	/// <summary>
	/// Fills the buttons in table t with items from the page at index page. It shows the left arrow
	/// after page 1 and the right arrow before the last page, and hides the unused buttons on a
	/// short last page.
	/// </summary>
	void setEpisodeTable(Transform t){
		int listLength = EpisodeDefaultCount;
		Debug.Log ("list length : " + list.Count);
		if (page > 1) {
			leftarrow.SetActive(true);
		}else{
			leftarrow.SetActive(false);
		}
		// On the last page, listLength is the remainder. Example: with 170 items on page 3, 170 %
		// 80 = 10, so buttons 0–9 are shown. With 160 items on page 2 it stays 80.
		if (page>=totalPage) {
			rightarrow.SetActive(false);
			// With an empty list, totalPage is 0, so page 1 already counts as last and listLength
			// becomes 0, hiding all buttons.
			if (list.Count % EpisodeDefaultCount !=0 || list.Count == 0) {
				listLength = list.Count % EpisodeDefaultCount;
			}
		}else{
			rightarrow.SetActive(true);
		}
		for(int i = 0;i < EpisodeDefaultCount;i ++){
			if(i < listLength){
				posters[i].SetActive (true);
				// Converts a slot to a list index. Example: page 3, slot 9 gives (3 - 1) * 80 + 9
				// = 169.
				int index = (page - 1) * EpisodeDefaultCount + i;
				posters[i].GetComponentInChildren<UILabel>().text = list.ToArray()[index].Index;
				posters[i].GetComponent<DLItem>().downloadUrl = list.ToArray()[index].mp4url;
				posters[i].GetComponent<DLItem>().itemid = list.ToArray()[index].ItemID;
				posters[i].GetComponent<DLItem>().mid = list.ToArray()[index].Mid;
				posters[i].GetComponent<DLItem>().durantion = list.ToArray()[index].Duration;
				posters[i].GetComponent<DLItem>().title = list.ToArray()[index].Title;
				
				
				// The status is read fresh from DetailsTool by item id, so RefreshTable picks up
				// downloads started since the last build.
				posters[i].GetComponent<DLItem>().status = DetailsTool.getDownloadStatus(list.ToArray()[index].ItemID);
				
				// Every button first gets its not-hovered look for its status.
				setButtonHover(posters[i],posters[i].GetComponent<DLItem>().status,false);
				// Episode buttons only react to hover and click while not yet downloaded, so
				// clicks on started or finished items do nothing.
				if (posters[i].GetComponent<DLItem>().status==DetailsTool.DownloadStatus.NotDownload) {
					UIEventListener.Get(posters[i].gameObject).onHover = OnButtonHover;
					UIEventListener.Get(posters[i].gameObject).onClick = OnButtonClick;
				}
			}else{
				posters[i].SetActive(false);
			}
		}
		
		// Asks the UITable to lay out its active children again, which closes the gaps left by
		// hidden buttons.
		t.GetComponent<UITable>().repositionNow = true;
	}
	
	/// <summary>
	/// Art version of setEpisodeTable, using 16 slots. The label is set through
	/// DetailsTool.setLableText with the item title instead of its index.
	/// </summary>
	void setArtTable(Transform t){
		int listLength = ArtDefaultCount;
		Debug.Log("list length : " + list.Count);
		if (page > 1) {
			leftarrow.SetActive(true);
		}else{
			leftarrow.SetActive(false);
		}
		if (page>=totalPage) {
			rightarrow.SetActive(false);
			if (list.Count%ArtDefaultCount!=0 || list.Count == 0) {
				listLength = list.Count%ArtDefaultCount;
			}
		}else{
			rightarrow.SetActive(true);
		}
		for(int i = 0;i < ArtDefaultCount;i ++){
			if(i < listLength){
				posters[i].SetActive (true);
				int index = ArtDefaultCount * (page - 1) + i;
				DetailsTool.setLableText(posters[i].GetComponentInChildren<UILabel>(), list.ToArray()[index].Title);
				posters[i].GetComponent<DLItem>().downloadUrl = list.ToArray()[index].mp4url;
				posters[i].GetComponent<DLItem>().itemid = list.ToArray()[index].ItemID;
				posters[i].GetComponent<DLItem>().mid = list.ToArray()[index].Mid;
				posters[i].GetComponent<DLItem>().durantion = list.ToArray()[index].Duration;
				posters[i].GetComponent<DLItem>().title = list.ToArray()[index].Title;
				posters[i].GetComponent<DLItem>().status = DetailsTool.getDownloadStatus(list.ToArray()[index].ItemID);
				
				setButtonHover(posters[i],posters[i].GetComponent<DLItem>().status,false);
				// Unlike episodes, art buttons always get a click handler, so clicking an item
				// that is already added reaches download(), which shows the "already added" toast.
				UIEventListener.Get(posters[i].gameObject).onClick = OnButtonClick;
				if (posters[i].GetComponent<DLItem>().status==DetailsTool.DownloadStatus.NotDownload) {
					UIEventListener.Get(posters[i].gameObject).onHover = OnButtonHover;
				}
				
			}else{
				posters[i].SetActive(false);
			}
		}
		
		t.GetComponent<UITable>().repositionNow = true;
	}
	
	/// <summary>
	/// Checks the network before downloading. With no network (-1) only a toast is shown; otherwise
	/// the result of showNetTips picks one of three paths.
	/// </summary>
	void OnButtonClick(GameObject obj){
		PicoUnityActivity.CallObjectMethod<int>(ref NetStatus, "getNetStatus");
		if (NetStatus ==-1) {
			ToastManager.Instance.Show(Localization.Get("Detail_Toast_No_Network"));
			Debug.Log("DownloadList OnButtonClick Toast ..... ");
			return;
		}
		
		// Passes 0 as the only argument and reads the answer back through the ref variable.
		PicoUnityActivity.CallObjectMethod<int>(ref mShowNetTips, "showNetTips", new object[] { 0 });
		if(mShowNetTips == 1)
		{
			ToastManager.Instance.Show(Localization.Get("Toast_Use_Mobile_Network"));
			// The coroutine waits 1.5 s so the mobile-network toast can be seen before the
			// download is added.
			StartCoroutine(waitAndDownload(obj));
		}else if(mShowNetTips == 0){
			ToastManager.Instance.Show(Localization.Get ("Toast_Open_Mobile_Network"));
			return;
		}else{
			download(obj);
		}
	}
	
	/// <summary>
	/// Waits 1.5 s of scaled time and then runs the normal download path for the same button.
	/// </summary>
	IEnumerator waitAndDownload(GameObject obj)
	{
		yield return new WaitForSeconds(1.5f);
		download(obj);
	}
	
	
	/// <summary>
	/// Starts a download only for a button whose status is still NotDownload. The button's DLItem
	/// supplies the ids, title, URL and duration, and the medium-wide image, size, type and 3D/360
	/// flags come from the fields set in show.
	/// </summary>
	void download(GameObject obj)
	{
		Debug.Log("DownloadList OnButtonClick  ..... ");
		if (obj.GetComponent<DLItem>().status==DetailsTool.DownloadStatus.NotDownload) {

			string bool_role=null;			
			string userId = obj.GetComponent<DLItem>().mid;
			string itemId = obj.GetComponent<DLItem>().itemid;
			string title = obj.GetComponent<DLItem>().title;
			string drmUriVip = obj.GetComponent<DLItem>().downloadUrl;

			// Calls the native method getCylaVikVideoRealPlayURL with an empty string, the item's
			// mid, its title and its download URL, writing the answer into bool_role.
			PicoUnityActivity.CallObjectMethod<string>(ref bool_role, "getCylaVikVideoRealPlayURL", new object[] {
				string.Empty, userId, title, drmUriVip
			});

			// int.Parse throws if the duration string is empty or not numeric, and then no
			// download is started.
			string durations = obj.GetComponent<DLItem>().durantion;
			//v2: 将is360,is3D传给startMission
			DetailsTool.startMission(drmUriVip, obj.GetComponent<DLItem>().mid, obj.GetComponent<DLItem>().itemid, 
			                         obj.GetComponent<DLItem>().title,imagelink,"zenvidex",width,height,media_type,
			                         int.Parse (durations),is3D,is360);

			// Marked as Downloading locally right away, and drawn with the hovered look because
			// the pointer is still on the button.
			obj.GetComponent<DLItem>().status = DetailsTool.DownloadStatus.Downloading;
			setButtonHover(obj,obj.GetComponent<DLItem>().status,true);
			
			// After 2 s the visible page is rebuilt so that every button's status comes again from
			// DetailsTool.
			Invoke("RefreshTable", 2);
			ToastManager.Instance.Show(Localization.Get ("Detail_AddToDownloadlist"));
		}else{
			ToastManager.Instance.Show(Localization.Get ("Detail_DownloadlistAdded"));
		}
	}
	
	/// <summary>
	/// Rebuilds whichever table is on screen, choosing the episode or art filler by which table
	/// pair currentTransform belongs to.
	/// </summary>
	void RefreshTable()
	{
		Debug.Log("RefreshTable RefreshTable RefreshTable ..... ");
		if(currentTransform == tableA.transform || currentTransform == tableB.transform)
		{
			setEpisodeTable(currentTransform);				
		}
		
		if(currentTransform == tableC.transform || currentTransform == tableD.transform)
		{
			setArtTable(currentTransform);
		}
	}
	
	/// <summary>
	/// When pressed in episode mode, shows a sprite chosen by status; art mode has no pressed look.
	/// On release, the button gets its hovered look, using the status stored in DLItem.
	/// </summary>
	void setButtonPress(GameObject obj,DetailsTool.DownloadStatus status,bool isPressed){
		if (isPressed) {
			if (isArt) {
				
			} else {
				if (status==DetailsTool.DownloadStatus.NotDownload) {
					obj.GetComponent<UISprite>().spriteName = "xuanji_enter";
					obj.GetComponent<UIButton>().normalSprite = "xuanji_enter";
				}else if(status==DetailsTool.DownloadStatus.Downloading || status==DetailsTool.DownloadStatus.DownloadPause){
					obj.GetComponent<UISprite>().spriteName = "xuanji_download";
					obj.GetComponent<UIButton>().normalSprite = "xuanji_download";
				}else if(status==DetailsTool.DownloadStatus.DownloadCompleted){
					obj.GetComponent<UISprite>().spriteName = "button_posterschoose_download_complete_schoose";
					obj.GetComponent<UIButton>().normalSprite = "button_posterschoose_download_complete_schoose";					
				}else if(status==DetailsTool.DownloadStatus.DownloadUnknown){
					obj.GetComponent<UISprite>().spriteName = "button_posterschoose_download_complete_schoose";
					obj.GetComponent<UIButton>().normalSprite = "button_posterschoose_download_complete_schoose";	
				}
			}
		}else{
			//press cancel
			setButtonHover(obj,obj.GetComponent<DLItem>().status,true);
		}
	}
	
	/// <summary>
	/// Hover handler added only to NotDownload buttons. It uses the status stored in the button's
	/// DLItem.
	/// </summary>
	void OnButtonHover(GameObject obj,bool isOver){
		Debug.Log(obj.name + " | " + isOver + " " + obj.GetComponent<DLItem>().status);
		setButtonHover(obj ,obj.GetComponent<DLItem>().status, isOver);
	}
	
	/// <summary>
	/// Chooses the sprite from three inputs: art or episode mode, download status and hover state.
	/// Both the sprite and the UIButton's normalSprite are set, so the button does not restore its
	/// old sprite when its state changes.
	/// </summary>
	void setButtonHover(GameObject obj, DetailsTool.DownloadStatus status, bool isOver){
		Debug.Log (obj.name + " @@@@ " + status);
		if (isOver) {
			if(isArt){
				if(status == DetailsTool.DownloadStatus.NotDownload){
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_variety_normal_select";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_variety_normal_select";
				}else if(status == DetailsTool.DownloadStatus.Downloading || status == DetailsTool.DownloadStatus.DownloadPause || status == DetailsTool.DownloadStatus.DownloadUnknown ){					
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_variety_downloading";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_variety_downloading";

					
				}else if(status == DetailsTool.DownloadStatus.DownloadCompleted){
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_tv_downloading";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_tv_downloading";
				}
			}else{
				if(status == DetailsTool.DownloadStatus.NotDownload){
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_tv_normal_select";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_tv_normal_select";
				}else if(status == DetailsTool.DownloadStatus.Downloading || status == DetailsTool.DownloadStatus.DownloadPause || status == DetailsTool.DownloadStatus.DownloadUnknown){
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_tv_downloading";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_tv_downloading";	
				}else if(status == DetailsTool.DownloadStatus.DownloadCompleted){
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_variety_complete_download";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_variety_complete_download";
				}
			}
			// The dark hover label colour is used only for a hovered button that has not been
			// downloaded; every other case uses white.
			if(status == DetailsTool.DownloadStatus.NotDownload){
				obj.GetComponentInChildren<UILabel>().color = HoverColor;
			}else{
				obj.GetComponentInChildren<UILabel>().color =  NormalColor;
			}
		} else {
			
			if (isArt) {
				if (status==DetailsTool.DownloadStatus.NotDownload) {
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_variety_normal";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_variety_normal";
				}else if(status==DetailsTool.DownloadStatus.Downloading || status == DetailsTool.DownloadStatus.DownloadPause || status == DetailsTool.DownloadStatus.DownloadUnknown){
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_variety_downloading";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_variety_downloading";
				}else if(status==DetailsTool.DownloadStatus.DownloadCompleted){
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_variety_complete_download";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_variety_complete_download";
				}
			}else{
				if (status==DetailsTool.DownloadStatus.NotDownload) {
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_tv_normal";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_tv_normal";
				}else if(status==DetailsTool.DownloadStatus.Downloading || status == DetailsTool.DownloadStatus.DownloadPause || status == DetailsTool.DownloadStatus.DownloadUnknown){
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_tv_downloading";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_tv_downloading";
				}else if(status==DetailsTool.DownloadStatus.DownloadCompleted){
					obj.GetComponent<UISprite>().spriteName = "bg_download_list_tv_complete_download";
					obj.GetComponent<UIButton>().normalSprite = "bg_download_list_tv_complete_download";
				}
			}
			obj.GetComponentInChildren<UILabel>().color =  NormalColor;
		}
	}
	
	/// <summary>
	/// Left input moves to the next page. It is ignored while hidden, during a slide, on another
	/// screen, or on the last page.
	/// </summary>
	void left(){
		if (!visible || isExecuteAnimation) {
			return;
		}
		
		if(ScreenManager.Instance.currentScreen.screenType != ScreenType.VideoUpDetailScreen){
			return;
		}
		
		if (page>=totalPage) {
			return;
		}
		page++;
		isExecuteAnimation = true;
		// Double buffering: the current table slides to the left slot and the idle table is placed
		// at the right slot. The idle table is rebuilt for the new page and slides to the middle
		// over 1.5 s, and then becomes currentTransform.
		if(currentTransform.Equals(tableA.transform)){
			TweenPosition.Begin (tableA,1.5f,Vector3L);
			tableB.transform.localPosition = Vector3R;
			DeleteAllChildren (tableB.transform);
			CreateEpisodePosters(tableB.transform);
			SetEpisodePosterPositions();
			setEpisodeTable(tableB.transform);
			currentTransform = tableB.transform;
			TweenPosition.Begin (tableB,1.5f,Vector3M);
			// The delay equals the tween length, so input is released only once the slide has
			// finished.
			Invoke ("AnimationComplete", 1.5f);
		}else if(currentTransform.Equals(tableB.transform)){
			TweenPosition.Begin (tableB,1.5f,Vector3L);
			tableA.transform.localPosition = Vector3R;
			DeleteAllChildren (tableA.transform);
			CreateEpisodePosters(tableA.transform);
			SetEpisodePosterPositions();
			setEpisodeTable(tableA.transform);
			currentTransform = tableA.transform;
			TweenPosition.Begin (tableA,1.5f,Vector3M);
			Invoke ("AnimationComplete", 1.5f);
		}else if(currentTransform.Equals(tableC.transform)){
			TweenPosition.Begin (tableC,1.5f,Vector3L);
			Debug.Log("Download list  !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
			tableD.transform.localPosition = Vector3R;
			DeleteAllChildren (tableD.transform);
			CreateArtPosters(tableD.transform);
			SetArtPosterPositions();
			setArtTable(tableD.transform);
			currentTransform = tableD.transform;
			TweenPosition.Begin (tableD,1.5f,Vector3M);
			Invoke ("AnimationComplete", 1.5f);
		}else if(currentTransform.Equals(tableD.transform)){
			TweenPosition.Begin (tableD,1.5f,Vector3L);
			tableC.transform.localPosition = Vector3R;
			DeleteAllChildren (tableC.transform);
			CreateArtPosters(tableC.transform);
			SetArtPosterPositions();
			setArtTable(tableC.transform);
			currentTransform = tableC.transform;
			TweenPosition.Begin (tableC,1.5f,Vector3M);
			Invoke ("AnimationComplete", 1.5f);
		}
	}
	
	/// <summary>
	/// Right input moves to the previous page and mirrors left(): the old table leaves to the right
	/// and the new one enters from the left slot.
	/// </summary>
	void right(){
		if (!visible || isExecuteAnimation) {
			return;
		}
		if(ScreenManager.Instance.currentScreen.screenType != ScreenType.VideoUpDetailScreen){
			return;
		}
		// Page 1 is the first page, so nothing happens there.
		if (page==1) {
			return;
		}
		page--;
		isExecuteAnimation = true;
		if(currentTransform.Equals(tableA.transform)){
			TweenPosition.Begin (tableA,1.5f,Vector3R);
			tableB.transform.localPosition = Vector3L;
			DeleteAllChildren (tableB.transform);
			CreateEpisodePosters(tableB.transform);
			SetEpisodePosterPositions();
			setEpisodeTable(tableB.transform);
			currentTransform = tableB.transform;
			TweenPosition.Begin (tableB,1.5f,Vector3M);
			Invoke ("AnimationComplete", 1.5f);
		}else if(currentTransform.Equals(tableB.transform)){
			TweenPosition.Begin (tableB,1.5f,Vector3R);
			tableA.transform.localPosition = Vector3L;
			DeleteAllChildren (tableA.transform);
			CreateEpisodePosters(tableA.transform);
			SetEpisodePosterPositions();
			setEpisodeTable(tableA.transform);
			currentTransform = tableA.transform;
			TweenPosition.Begin (tableA,1.5f,Vector3M);
			Invoke ("AnimationComplete", 1.5f);
		}else if(currentTransform.Equals(tableC.transform)){
			TweenPosition.Begin (tableC,1.5f,Vector3R);
			tableD.transform.localPosition = Vector3L;
			DeleteAllChildren (tableD.transform);
			CreateArtPosters(tableD.transform);
			SetArtPosterPositions();
			setArtTable(tableD.transform);
			currentTransform = tableD.transform;
			TweenPosition.Begin (tableD,1.5f,Vector3M);
			Invoke ("AnimationComplete", 1.5f);
		}else if(currentTransform.Equals(tableD.transform)){
			TweenPosition.Begin (tableD,1.5f,Vector3R);
			tableC.transform.localPosition = Vector3L;
			DeleteAllChildren (tableC.transform);
			CreateArtPosters(tableC.transform);
			SetArtPosterPositions();
			setArtTable(tableC.transform);
			currentTransform = tableC.transform;
			TweenPosition.Begin (tableC,1.5f,Vector3M);
			Invoke ("AnimationComplete", 1.5f);
		}
	}
	/// <summary>
	/// Re-enables paging input once the 1.5 s slide has finished.
	/// </summary>
	void AnimationComplete(){
		isExecuteAnimation = false;
	}
	
	/// <summary>
	/// Removes this component from the static events it joined, so a destroyed object is not called
	/// later.
	/// </summary>
	void  OnDestroy()
	{
		InputManager.OnLeft -= left;
		InputManager.OnRight -= right;
		DetailsAPI.onDataCallback -= onDataCallback;
	}
	
	/// <summary>
	/// Sorts a request's final state. Only a finished, successful response reaches httpCallBack, so
	/// on every other state this handler stays subscribed for a retry.
	/// </summary>
	public void onDataCallback(BestHTTP.HTTPRequest req, BestHTTP.HTTPResponse resp)
	{
		string httpTag = req.Tag as string;
		Debug.Log ("Downloadlist onDataCallback "+httpTag);
		switch (req.State)
		{
			// The request finished without any problem.
		case BestHTTP.HTTPRequestStates.Finished:
			if (resp.IsSuccess)
			{
				httpCallBack(httpTag,resp.DataAsText);
			}
			else
			{
				Debug.LogWarning(string.Format("Details onDataCallback-> statusCode= {0} Message= {1}result= {2}", resp.StatusCode, resp.Message,resp.DataAsText));
			}
			break;
			
			// The request finished with an unexpected error. The request's Exception property may contain more info about the error.
		case BestHTTP.HTTPRequestStates.Error:
			Debug.LogWarning("onDataCallback->Request Finished with Error! " + (req.Exception != null ? (req.Exception.Message + "\n" + req.Exception.StackTrace) : "No Exception"));
			break;
			
			// The request aborted, initiated by the user.
		case BestHTTP.HTTPRequestStates.Aborted:
			Debug.LogWarning("onDataCallback->Request Aborted!");
			break;
			
			// Ceonnecting to the server is timed out.
		case BestHTTP.HTTPRequestStates.ConnectionTimedOut:
			Debug.LogWarning("onDataCallback->Connection Timed Out!");
			break;

			// The request didn't finished in the given time.
		case BestHTTP.HTTPRequestStates.TimedOut:
			Debug.LogWarning("onDataCallback->Processing the request Timed Out!");
			// A timeout shows the network dialog only for a downloadlist request on the detail
			// screen; its refresh action re-sends the request.
			if(ScreenManager.Instance.currentScreen.screenType == ScreenType.VideoUpDetailScreen && httpTag.Equals (downloadlist)){
				NetDialogManager.Instance.ShowDialog(true);
				NetDialogManager.onReFresh += onFreshDownloadlist;
			}
			break;
		default:
			Debug.LogError("onDataCallback->Unknown Error!");
			break;
		}
	}
	
	/// <summary>
	/// Unsubscribes itself first, so one dialog refresh sends exactly one new request for the
	/// stored mediumID.
	/// </summary>
	public void onFreshDownloadlist(){
		NetDialogManager.onReFresh -= onFreshDownloadlist;
		detailsAPI.getMedium (downloadlist,mediumID);
	}
}
