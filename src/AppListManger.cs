/*
 * Shows installed apps in a grid of nine scene quads, one page at a time. Init asks Android for
 * the app count, works out the page count, and collects the objects "Quad1" to "Quad9" and the
 * EasyFontTextMesh labels on "GameObject1" to "GameObject9". LoadAppsByPager then fetches a page
 * as "package,name&..." text and parses it with HandleAppListInfo. It writes names and icons into
 * the slots by index and blanks the slots it does not use. The Pre and Next buttons in OnGUI
 * change CurrentPage and reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AppListManger : BaseManager
{

	private int appCount=0;

	private int pageCount=0;

	private int pageSize=9;

	private int currentPage=1;

	//将9块UI模块保存在此数组中
	private List<GameObject > appObjList=new List<GameObject>();

	//保存显示应用名称的控件对象
	private List<EasyFontTextMesh> easyFontTextMeshList=new List<EasyFontTextMesh>();

	/// <summary>
	/// The setter limits values to the range 1 to pageCount. With pageCount 0, a value of 1 or more
	/// falls into the upper branch and becomes 0.
	/// </summary>
	public int CurrentPage
	{
		get{
			return currentPage;
		}
		set
		{
			if (value<=0)
			{
				currentPage=1;
			}else if (value>pageCount)
			{
				currentPage=pageCount;
			}else
			{
				currentPage=value;
			}
		}

	}
	/// <summary>
	/// Active sets isActive, which Update needs before it does anything.
	/// </summary>
	void Start ()
	{
		Active ();
		Init ();
	}

	void Update ()
	{
		if (!isActive) {
			return;
		}

		if (isPickUp) {
			HandlePickUp ();
		}
        HandleTouchEvent();

	    HandleKeyBoardEvent();

	}

	void OnGUI ()
	{
		if (GUI.Button (new Rect (0, 300, 200, 200), "Pre")) {
			if(CurrentPage>1){
				CurrentPage--;
			}
			this.StartCoroutine (LoadAppsByPager (CurrentPage));
		}

		if (GUI.Button (new Rect (0, 500, 200, 200), "Next")) {
			if(CurrentPage<pageCount){
				CurrentPage++;
			}
			this.StartCoroutine (LoadAppsByPager (CurrentPage));
		
		}
	}

	/// <summary>
	/// The page count is a ceiling division: 20 apps with pageSize 9 give 20/9+1 = 3 pages, 18 apps
	/// give exactly 2, and 0 apps give 0.
	/// </summary>
	public override void Init ()
	{
		base.Init ();

		//获取以安装应用程序的个数,根据应用程序个数判断
		PicoUnityActivity.CallObjectMethod<int>(ref appCount,"GetAppCount");
		//根据应用程序的个数计算总页数
		pageCount=Convert.ToInt32((appCount%pageSize==0)?appCount/pageSize:(appCount/pageSize+1));

		//获取界面上9块预想模块对象
		for (int i = 1; i <= pageSize; i++) {
			// A slot object that is not found is skipped, so list position i need not match name
			// suffix i+1.
			var appObj=GameObject.Find("Quad"+i);
			if(appObj !=null)
			{
				appObjList.Add(appObj);
			}
			//获取对应的文字标签对象
			var textObj=GameObject.Find("GameObject"+i);
			if(textObj !=null)
			{
				EasyFontTextMesh easyFontTextMesh=textObj.GetComponent<EasyFontTextMesh>();
				easyFontTextMeshList.Add(easyFontTextMesh);
			}

		}
		// Loading runs as a coroutine because LoadAppsByPager yields once per icon.
		this.StartCoroutine (LoadAppsByPager (CurrentPage));
		Debug.Log("app count is:"+appCount);
		Debug.Log("all pager is:"+pageCount);
	}

	/**************private method*********/
	private void HandleKeyBoardEvent ()
	{
    }

	public override void HandlePickUp ()
	{
		return;
	}

	public override void HandleTouchEvent ()
	{
		return;
	}

	//根据页码读取相应页的应用列表
	IEnumerator LoadAppsByPager(int page)
	{

		string appInfos = string.Empty;
		// The Android side gets the current page number as its only argument, passed as a string
		// inside an object array.
		PicoUnityActivity.CallObjectMethod<string>(ref appInfos,"GetAppInfoByPager",
			new object[] {CurrentPage.ToString()});
		//将返回的应用程序列表解析
		List<Apk> currentPageAppList=HandleAppListInfo(appInfos);
		//为当前应用列表中的每一个应用程序赋值对应程序名称及程序icon
		for (int i = 0; i < currentPageAppList.Count ; i++) {
			var app=currentPageAppList[i];
			var pkgName=app.PackageName;
			var appname=app.Name;
			//仅显示应用程序的前5个字符
			if(appname.Length>5){
				appname=appname.Substring(0,5);
			}
			// Entry i goes into slot i, so the page must hold no more entries than appObjList and
			// easyFontTextMeshList.
			var obj=appObjList[i];
			var esyFontTextMesh=easyFontTextMeshList[i];
			esyFontTextMesh.Text=appname;
			var texture=GetAppIcon(pkgName);
			// Yielding a plain object makes Unity resume the coroutine on the next frame, so the
			// icons appear one per frame.
			yield return texture;
			if(texture!=null){
				obj.GetComponent<Renderer>().material.mainTexture=texture;
			}

		
		}

		// Slots after the returned count are cleared so that a shorter last page does not keep the
		// previous page's icons and names.
		for (int i = currentPageAppList.Count; i < appObjList.Count; i++) {
			appObjList[i].GetComponent<Renderer>().material.mainTexture=null;
		}
		for (int i = currentPageAppList.Count; i < easyFontTextMeshList.Count; i++) {
			easyFontTextMeshList[i].Text=string.Empty;
		}

		//刷新页码
		var pager=GameObject.Find("Pager");
		// The "Pager" object must exist in the scene. Its label shows, for example, "2/3".
		var textMesh=pager.GetComponent<EasyFontTextMesh>();
		textMesh.Text=CurrentPage+"/"+pageCount;
	}

	//根据应用包名获取应用程序的ICON对象
	private Texture2D GetAppIcon(string pkgName)
	{

		Texture2D texture=null;
		byte[] iconByte= null;
		PicoUnityActivity.CallObjectMethod<byte[]>(ref iconByte,"GetIcon",new object[] {pkgName});
		// LoadImage replaces the 1024x1024 size with the size of the decoded image. A
		// UnityException from decoding is ignored and the texture is still returned.
		Texture2D icon=new Texture2D(1024,1024);
		try{
			icon.LoadImage(iconByte);
		}catch(UnityException)
		{
		}
		texture=icon;
		return texture;
	}

	//将传进来的应用程序列表解析
	private List<Apk> HandleAppListInfo(string appListInfo){
        Debug.Log(appListInfo);

        List<Apk> currentPageAppList = new List<Apk>();

		// Entries are split on '&' and fields on ','. "com.a,Alpha&com.b,Beta" yields two Apk
		// objects. Any entry that does not split into exactly two parts is dropped, including an
		// empty input or a name that contains a comma.
		string[] appsInfoArr=appListInfo.Split(new char[]{'&'});

		for (int i = 0; i < appsInfoArr.Length; i++) {
		
			string [] appPkgNameAndName=appsInfoArr[i].Split(new char[]{','});

			if(appPkgNameAndName.Length==2){
			
				Apk apk=new Apk();
				apk.PackageName=appPkgNameAndName[0];
				apk.Name=appPkgNameAndName[1];
				currentPageAppList.Add(apk);
			}
		}
			
		Debug.Log("this pager app count is "+currentPageAppList.Count);
		return currentPageAppList;
	}
}
