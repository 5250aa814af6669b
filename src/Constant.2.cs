/// <summary>
/// Holds small shared state and data types. CameraData carries one static flag that the camera
/// script and screens check to know whether the camera feed is showing. VideoCategoryData keeps a
/// static map from category id to its list of children, plus a root node. LanguageManager turns
/// Localization.language into a short code. VideoCategoryModel is a plain node of the category
/// tree. Callers fill the map with init and read it with getCategoryList.
/// </summary>
public class CameraData
{

	public CameraData ()
	{
	}

	static bool isCameraShow = false;
	public static bool IsCameraShow {
		get {
			return isCameraShow;
		}
		set {
			isCameraShow = value;
		}
	}
}

/// <summary>
/// Static cache of the category tree; getCategoryList finds nothing until init has been given a
/// non-empty dictionary.
/// </summary>
public static class VideoCategoryData
{
	private static bool hasData = false;
	private static int levelCount = -1;
	private static VideoCategoryModel root = new VideoCategoryModel ();
	private static System.Collections.Generic.Dictionary<string, System.Collections.ArrayList> categoryDic = new System.Collections.Generic.Dictionary<string, System.Collections.ArrayList> ();

	private static void initRoot ()
	{
		root.NodeLevel = 0;
		root.HasParent = false;
		root.HasChild = true;
		root.CategoryId = "0";
		root.CategoryName = Localization.Get ("Movie_Video");
		root.ParentId = null;
		root.ParentName = null;
	}

	/// <summary>
	/// A null or empty dic leaves the current map and hasData as they were and only resets the root
	/// node.
	/// </summary>
	public static void init (System.Collections.Generic.Dictionary<string, System.Collections.ArrayList> dic)
	{
		initRoot ();
		if (dic != null && dic.Count > 0) {
			hasData = true;
			// The old map is cleared only when a different dictionary arrives, because clearing
			// the same instance would wipe the data just passed in. Anyone still holding the old
			// map sees it emptied.
			if (!object.ReferenceEquals (categoryDic, dic)) {
				categoryDic.Clear ();
			}
			categoryDic = dic;
		}
	}

	public static void clear ()
	{
		categoryDic.Clear ();
		hasData = false;
	}

	/// <summary>
	/// Returns the stored list for id, or null when id is not a key. A null id makes ContainsKey
	/// throw.
	/// </summary>
	public static System.Collections.ArrayList getCategoryList (string id)
	{
		System.Collections.ArrayList list = new System.Collections.ArrayList ();
		if (categoryDic.ContainsKey (id)) {
			if (!categoryDic.TryGetValue (id, out list)) {
				list = null;
			}
		} else {
			list = null;
		}
		return list;
	}
}

public class LanguageManager
{
	public LanguageManager()
	{

	}
	/// <summary>
	/// Only Chinese and English are told apart; any other language yields cn.
	/// </summary>
	public string getCurrentLanguge(){
        string temp = "cn";
        switch (Localization.language) {
		case "Chinese":
			temp = "cn";
			break;
		case "English":
			temp = "en";
			break;
		default:
			temp = "cn";
			break;
		}
		return temp;
	}
}



public class VideoCategoryModel
{
	private bool hasParent = false;
	private bool hasChild = false;
	private string categoryName = string.Empty;
	private string categoryId = string.Empty;
	private string parentName = string.Empty;
	private string parentId = string.Empty;
	/// <summary>
	/// -1 marks a node whose level was never set; initRoot gives the root 0.
	/// </summary>
	private int nodeLevel = -1;
	private System.Collections.ArrayList child;

	public VideoCategoryModel ()
	{
	}

	public bool HasParent {
		get {
			return hasParent;
		}
		set {
			hasParent = value;
		}
	}

	public bool HasChild {
		get {
			return hasChild;
		}
		set {
			hasChild = value;
		}
	}

	public int NodeLevel {
		get {
			return nodeLevel;
		}
		set {
			nodeLevel = value;
		}
	}

	public string CategoryName {
		get {
			return categoryName;
		}
		set {
			categoryName = value;
		}
	}

	public string CategoryId {
		get {
			return categoryId;
		}
		set {
			categoryId = value;
		}
	}

	public string ParentName {
		get {
			return parentName;
		}
		set {
			parentName = value;
		}
	}

	public string ParentId {
		get {
			return parentId;
		}
		set {
			parentId = value;
		}
	}

	public System.Collections.ArrayList Child {
		get {
			return child;
		}
		set {
			child = value;
		}
	}
}
