/*
 * Gives other code static entry points to the details panel. Start stores the panel object found
 * by its scene path, and each static method passes its arguments on to that object's DetailControl
 * component.
 */
using UnityEngine;

public class Detail : MonoBehaviour {

	/// <summary>
	/// Static and assigned only in Start, so every static call must come after this component's
	/// Start has run, or it dereferences null.
	/// </summary>
	private static GameObject detail;

	void Start () {
		detail = GameObject.Find ("UI Root/MovieChooserScreen/DetailsPanel/Panel");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static   void Show(int id)
	    {
		
		detail.GetComponent<DetailControl>().ShowDetail(id);
		    }
	
	public static void ShowLocalDetail(string path)
	    {
		detail.GetComponent<DetailControl>().ShowLocalDetail(path);
		    }


	
	public static void Show(int id ,string mediaType)
	{
		
		detail.GetComponent<DetailControl>().ShowDetail(id,mediaType);
		
	}

	
	public static void Show(int id ,string mediaType,string CategoryID)
	{
		
		detail.GetComponent<DetailControl>().ShowDetail(id,mediaType,CategoryID);
		
	}

   
	/// <summary>
	/// Unpacks the state model into its type and style before forwarding them.
	/// </summary>
	public static void Show(int id , VideoStateModel videoStateTagModel)
	{
		
		detail.GetComponent<DetailControl>().ShowDetail(id,videoStateTagModel.type,videoStateTagModel.style);
		
	}

	public static void Show(MVideoModel videoModel)
	{
		
		detail.GetComponent<DetailControl>().ShowDetail(videoModel.VideoModelID,videoModel.VideoModelStyle,videoModel.VideoProvider,videoModel.Is360Video,videoModel.Is3DVideo);
		
	}

	/**
	 * 退出详情页
	 */
	public static void Exit()
	{
		
		detail.GetComponent<DetailControl>().QuitDetail();
		
	}



}
