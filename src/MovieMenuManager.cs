/*
 * Holds the movie menu's document tree and the stack of entries opened in it. Awake builds the
 * tree under mParent, with five top entries whose children come from VideoCategoryList or fixed
 * lists, and creates an empty stack. Callers push with addState and trim with clickBack. They also
 * read the stack's depth, the children of its top entry and a video state built from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MovieMenuManager : MonoBehaviour {
	
	/// <summary>
	/// Opened entries in order, root first; getVideoState reads index 1 as the type and index 2 as
	/// the style.
	/// </summary>
	private ArrayList mState;
	
	public DocumentModel mRecommendVideo;
	public DocumentModel mVideo;
	public DocumentModel mPanoramaVideo;
	public DocumentModel mLocalVideo;
	public DocumentModel mMyVideo;
	public DocumentModel mParent;

	
	private int mCurrentLevel = -1;

	// Use this for initialization
	void Start () {
		
	}
	void Awake() {
		initDocumentDic();
		mState = new ArrayList();
	}
	
	public void addState(DocumentModel doc){
		mState.Add(doc);
	}
	
	/// <summary>
	/// Keeps the first index entries and drops the rest; i never advances because each RemoveAt
	/// shifts the next entry into slot i. For example, with 3 entries clickBack(1) removes twice
	/// and leaves only the root. An index at or past the count removes nothing.
	/// </summary>
	public void clickBack(int index) {
		for(int i = index; i < mState.Count;) {
			mState.RemoveAt(i);
		}
	}
	
	public int getStateLevel() {
		return mState.Count;
	}
	
	/// <summary>
	/// Null when the stack is empty; the recommended entry's child list is null, so opening it also
	/// yields null.
	/// </summary>
	public ArrayList getSortedList() {
		if(mState.Count > 0) {
			DocumentModel doc = mState[mState.Count - 1] as DocumentModel;
			return doc.MChildModel;
		}
		return null;
	}
	
	/// <summary>
	/// Needs more than one entry: the second gives the type id and the third, if present, the style
	/// id. At depth 0 or 1 it returns null.
	/// </summary>
	public VideoStateModel getVideoState() {
		VideoStateModel videoState = null;
		if(getStateLevel() > 1) {
			videoState = new VideoStateModel();
			DocumentModel type = mState[1] as DocumentModel;
			videoState.type = type.MDocumentId;
			
			if(mState.Count > 2) {
				DocumentModel style = mState[2] as DocumentModel;
				videoState.style = style.MDocumentId;
			}
			else {
				videoState.style = null;
			}
		} 
		return videoState;
	}
	
	private void initDocumentDic() {
		mParent = new DocumentModel();
		mParent.MDocumentId = "movie and television";
		mParent.MDocumentName = Localization.Get("Movie_Movie");
		mParent.MSpriteName = "Movie_Video";
		
		
		ArrayList MmainModel = new ArrayList();
		mRecommendVideo = new DocumentModel();
		mRecommendVideo.MParent = mParent;
		mRecommendVideo.MDocumentId = "RecommandVideo";
		mRecommendVideo.MDocumentName = Localization.Get("Movie_Recommended");
		mRecommendVideo.MChildModel = null;
		mRecommendVideo.MSpriteName = "Movie_Recommended";
		MmainModel.Add(mRecommendVideo);
		
		
		mVideo = new DocumentModel();
		mVideo.MParent = mParent;
		mVideo.MDocumentId = "CommonVideo";
		mVideo.MDocumentName = Localization.Get("Movie_Video");
		mVideo.MSpriteName = "Movie_2D_3D";
		// VideoCategoryList gives sorted lists of id to name, and each video type then gets its
		// own children from getCategoryFliter by its id.
		SortedList Videotype = VideoCategoryList.getVideoList();
		setChild(ref mVideo, Videotype);
		for(int i = 0; i < mVideo.MChildModel.Count; ++i) {
			DocumentModel type = mVideo.MChildModel[i] as DocumentModel;
			SortedList style = VideoCategoryList.getCategoryFliter(type.MDocumentId);
			type.MParent = mVideo;
			setChild(ref type, style);
			
		}
		MmainModel.Add(mVideo);
		
		mPanoramaVideo = new DocumentModel();
		mPanoramaVideo.MParent = mParent;
		mPanoramaVideo.MDocumentId = "360Video";
		mPanoramaVideo.MDocumentName = Localization.Get("Movie_PanormaicVideo");
		mPanoramaVideo.MSpriteName = "Movie_Panoramic";
		SortedList panoramaType = VideoCategoryList.getPanoramaList();
		setChild(ref mPanoramaVideo, panoramaType);
		for(int i = 0; i < mPanoramaVideo.MChildModel.Count; ++i) {
			DocumentModel type = mPanoramaVideo.MChildModel[i] as DocumentModel;
			SortedList style = VideoCategoryList.getCategoryFliter(type.MDocumentId);
			setChild(ref type, style);
			
		}
		MmainModel.Add(mPanoramaVideo);
		
		
		mLocalVideo = new DocumentModel();
		mLocalVideo.MParent = mParent;
		mLocalVideo.MDocumentId = "localVideo";
		mLocalVideo.MDocumentName = Localization.Get("Movie_Local");
		mLocalVideo.MSpriteName = "Movie_Local";
		
		ArrayList mLocalVideoItems = new ArrayList();
		
		// Local video and my video children are fixed lists built here, not read from
		// VideoCategoryList.
		DocumentModel doc360 = new DocumentModel();
		doc360.MParent = mLocalVideo;
		doc360.MDocumentId = "360Video";
		doc360.MDocumentName = Localization.Get("Movie_PanormaicVideo");
		mLocalVideoItems.Add(doc360);
		
		DocumentModel doc3D = new DocumentModel();
		doc3D.MParent = mLocalVideo;
		doc3D.MDocumentId = "3DVideo";
		doc3D.MDocumentName = "3D";
		mLocalVideoItems.Add(doc3D);
		
		DocumentModel doc2D = new DocumentModel();
		doc2D.MParent = mLocalVideo;
		doc2D.MDocumentId = "2DVideo";
		doc2D.MDocumentName = Localization.Get("Movie_Video");
		mLocalVideoItems.Add(doc2D);
		
		
		DocumentModel docAll = new DocumentModel();
		docAll.MParent = mLocalVideo;
		docAll.MDocumentId = "AllVideo";
		docAll.MDocumentName = Localization.Get("Movie_Storage");
		mLocalVideoItems.Add(docAll);
		
		mLocalVideo.MChildModel = mLocalVideoItems;
		MmainModel.Add(mLocalVideo);
		
		mMyVideo = new DocumentModel();
		mMyVideo.MParent = mParent;
		mMyVideo.MDocumentId = "MyVideo";
		mMyVideo.MDocumentName = Localization.Get("Movie_My");
		mMyVideo.MSpriteName = "Movie_My";

		ArrayList mMyVideoItems = new ArrayList();
		
		DocumentModel history = new DocumentModel();
		history.MParent = mLocalVideo;
		history.MDocumentId = "history";
		history.MDocumentName = Localization.Get("Movie_History");
		mMyVideoItems.Add(history);
		
		DocumentModel collect = new DocumentModel();
		collect.MParent = mLocalVideo;
		collect.MDocumentId = "collect";
		collect.MDocumentName = Localization.Get("Movie_Favourite");
		mMyVideoItems.Add(collect);
		
		
		DocumentModel catchs = new DocumentModel();
		catchs.MParent = mLocalVideo;
		catchs.MDocumentId = "catch";
		catchs.MDocumentName = Localization.Get("Movie_Cache");
		mMyVideoItems.Add(catchs);
		
		mMyVideo.MChildModel = mMyVideoItems;
		MmainModel.Add(mMyVideo);
		mParent.MChildModel = MmainModel;
	}
	
	/// <summary>
	/// Replaces the model's children with one new entry per list pair, in the list's key order,
	/// each pointing back to the model. A key or value that is not a string becomes null.
	/// </summary>
	private void setChild(ref DocumentModel model, SortedList sortedlist) {
		ArrayList items = new ArrayList();
		for(int i = 0; i < sortedlist.Count; ++i) {
			DocumentModel child = new DocumentModel();
			child.MParent = model;
			child.MDocumentId = sortedlist.GetKey(i) as string;
			child.MDocumentName = sortedlist.GetByIndex(i) as string;
			items.Add(child);
		}	
		model.MChildModel = items;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
