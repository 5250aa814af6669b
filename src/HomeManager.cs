/*
 * Drives the home screen as a vertical carousel of four rows, with paging inside the centred row.
 * Awake keeps a single instance in Instance, Start builds the five slot states, and Init must be
 * called to subscribe to InputManager's up, down, left and right events. Each handler does nothing
 * off the video home screen or while an animation runs; AnimationStart sets that lock and
 * AnimationComplete clears it after durationTime through Invoke. ShowVideoList binds each row to
 * its data and then downloads each poster's thumbnail over BestHTTP.
 */
using System;
using System.Collections.Generic;
using BestHTTP;
using UnityEngine;

/// <summary>
/// 首页管理
/// </summary>
public class HomeManager : MonoBehaviour
{
    /// <summary>
    /// HomeRecommandItem switches these arrows on and off as it pages.
    /// </summary>
    public GameObject RightArrow, LeftArrow,More;
    private bool isExecuteAnimation;
    /// <summary>
    /// Index into allItem of the row in the centre slot; it starts at 0 and wraps modulo itemCount.
    /// </summary>
    private int currentIndex;
    public List<BaseHomeItem> allItem;    
    private HomeItemStatus center, down, up,down2,up2;
    private float durationTime = 0.5f;
    /// <summary>
    /// The modulo arithmetic assumes allItem holds at least itemCount rows.
    /// </summary>
    private int itemCount = 4;




    public static HomeManager Instance { get; private set; }

    #region 初始化
    private void Awake()
    {
        // Only one HomeManager may exist; a second one destroys its own GameObject and leaves
        // Instance on the existing one.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        
    }

    private void Start()
    {    
        InitHomeItemStatus();
    }


    public void Init()
    {
        // No input reaches this class until Init runs; OnDestroy removes the same four handlers.
        InputManager.OnUp += OnUp;
        InputManager.OnDown += OnDown;
        InputManager.OnLeft += OnLeft;
        InputManager.OnRight += OnRight;
    }


    private void OnDestroy()
    {
        InputManager.OnUp -= OnUp;
        InputManager.OnDown -= OnDown;
        InputManager.OnLeft -= OnLeft;
        InputManager.OnRight -= OnRight;
    }



    private void OnRight()
    {
        if (ScreenManager.Instance.CurrentScreenID != ScreenType.VideoHomeScreen||isExecuteAnimation)
        {
            return;
        }
        // Right input goes back a page through PrePager, and left input goes forward through
        // NextPager. The lock is taken and released after durationTime even when the row cannot
        // page and only a toast is shown.
        AnimationStart();
        if (!allItem[currentIndex].PrePager())
        {
            ToastManager.Instance.Show(Localization.Get("Movie_Home_NoMore"));
        }
      
        Invoke("AnimationComplete", durationTime);
    }
    private void OnLeft()
    {
        if (ScreenManager.Instance.CurrentScreenID != ScreenType.VideoHomeScreen||isExecuteAnimation)
        {
            return;
        }
        AnimationStart();
        if (!allItem[currentIndex].NextPager())
        {
            // At the end of the recommended row the toast says there is no more; other rows show
            // the Movie_Home_GetMore text.
            if (allItem[currentIndex] is HomeRecommandItem)
            {
                ToastManager.Instance.Show(Localization.Get("Movie_Home_NoMore"));
            }
            else
            {
                ToastManager.Instance.Show(Localization.Get("Movie_Home_GetMore"));
            }
        }
        Invoke("AnimationComplete", durationTime);
    }

    private void OnUp()
    {
        if (ScreenManager.Instance.CurrentScreenID != ScreenType.VideoHomeScreen||isExecuteAnimation)
        {
            return;
        }
       MovieAnimation(PosStatus.UP);
    }

    private void OnDown()
    {
        if (ScreenManager.Instance.CurrentScreenID != ScreenType.VideoHomeScreen|| isExecuteAnimation)
        {
            return;
        }
        MovieAnimation(PosStatus.Down);
    }




    private void MovieAnimation(PosStatus downOrup)
    {
        AnimationStart();
        // Example with currentIndex 0 and Down: row 2 snaps to the up2 position, then rows 0, 1, 3
        // and 2 tween to down, down2, center and up, and currentIndex becomes 3. With Up, row 2
        // snaps to down2, then rows 0, 1, 3 and 2 go to up, center, up2 and down, and currentIndex
        // becomes 1. The snap places the wrapping row at the far slot on the side it enters from.
        // Only the row moving to center gets isEnable true.
        if (downOrup == PosStatus.Down)
        {
            allItem[(currentIndex - 2 + itemCount)%itemCount].ChangePositon(up2.Positon);
            allItem[currentIndex].ChangeStatus(down,false);
            allItem[(currentIndex + 1) % itemCount].ChangeStatus(down2, false);
            allItem[(currentIndex - 1 + itemCount) % itemCount].ChangeStatus(center,true);
            allItem[(currentIndex - 2 + itemCount)%itemCount].ChangeStatus(up,false);
            currentIndex = (currentIndex - 1 + itemCount) % itemCount;
        }
        else
        {
            allItem[(currentIndex + 2) % itemCount].ChangePositon(down2.Positon);
            allItem[currentIndex].ChangeStatus(up,false);
            allItem[(currentIndex + 1) % itemCount].ChangeStatus(center,true);
            allItem[(currentIndex - 1 + itemCount) % itemCount].ChangeStatus(up2,false);
            allItem[(currentIndex + 2) % itemCount].ChangeStatus(down,false);
            currentIndex = (currentIndex + 1) % itemCount;
        }
        // Invoke looks up AnimationComplete by name, so renaming that method would leave the lock
        // set.
        Invoke("AnimationComplete",durationTime);
        Debug.Log("currnetindex is" +currentIndex);
    }



    private void AnimationStart()
    {
        isExecuteAnimation = true;
        Debug.Log("--------------------jkl---------------");
        // The UI camera mask is set to 0 for the animation; AnimationComplete restores the mask
        // for the video home screen.
        ScreenManager.Instance.SetUICameraMasK(0);
    }

    private void AnimationComplete()
    {
        isExecuteAnimation = false;
        ScreenManager.Instance.SetUICameraMaskByScreenType(ScreenType.VideoHomeScreen);
    }

    #endregion

    public void ShowVideoList(VideoStateModel stateModel, List<HomeItemModel> list, int msg)
    {
			   // Only the row list is used; stateModel and msg are ignored.
			   ShowVideoList_besthttp(list);
        List<GameObject> allPosterObj = new List<GameObject>();
        List<MVideoModel> allPosterModel = new List<MVideoModel>();
    }

    public void ShowVideoList_besthttp(List<HomeItemModel> list)
		{
			List<GameObject> allPosterObj = new List<GameObject>();
			List<MVideoModel> allPosterModel = new List<MVideoModel>();
			int count = list.Count;
			// Row i of allItem gets list[i]: more entries than rows makes the indexer throw, and
			// fewer leaves the last rows unbound. BindData fills item.allPoster and
			// item.allModels, which are then fetched in pairs by index.
			for(int i = 0; i < count; i++){
				BaseHomeItem item = allItem[i];
				item.BindData(list[i]);
				GetAllTextureByBestHttp(item.allPoster,item.allModels);
			}
		}

		private void GetAllTextureByBestHttp(List<GameObject> allPosterObj, List<MVideoModel> allPosterModel){
		for(int i = 0; i < allPosterObj.Count; i++){
			GameObject each = allPosterObj[i];
			MVideoModel cModel = allPosterModel[i];
			// Posters without a thumbnail path are skipped and send no request.
			if(string.IsNullOrEmpty(cModel.VideoModelThumbPath))continue;
			var request = new HTTPRequest(new Uri(cModel.VideoModelThumbPath), ImageDownloaded)
			{
				Tag = each
			};
			request.Send();
		}
	}
    
    /// <summary>
	/// Imageds the downloaded.
	/// </summary>
	/// <param name="req">Req.</param>
	/// <param name="resp">Resp.</param>
	void ImageDownloaded(HTTPRequest req, HTTPResponse resp)
		{
			// Only a successful Finished response sets the PosterIcon texture of the poster
			// carried in Tag; every other outcome only logs.
			switch (req.State)
			{
				// The request finished without any problem.
			case HTTPRequestStates.Finished:
				if (resp.IsSuccess)
				{
					GameObject each = req.Tag as GameObject;
					UITexture uTex = each.transform.FindChild("PosterIcon").GetComponent<UITexture>();
					uTex.mainTexture = resp.DataAsTexture2D;
				}
				else // If not we have an error. An error occured, while fetching the data from the server.
				{
					Debug.LogWarning(string.Format("Request finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}",
						resp.StatusCode,
						resp.Message,
						resp.DataAsText));
				}
				break;

				// The request finished with an unexpected error. The request's Exception property may contain more info about the error.
			case HTTPRequestStates.Error:
				Debug.LogError("Request Finished with Error! " + (req.Exception != null ? (req.Exception.Message + "\n" + req.Exception.StackTrace) : "No Exception"));
				break;

				// The request aborted, initiated by the user.
			case HTTPRequestStates.Aborted:
				Debug.LogWarning("Request Aborted!");
				break;

				// Ceonnecting to the server is timed out.
			case HTTPRequestStates.ConnectionTimedOut:
				Debug.LogError("Connection Timed Out!");
				break;

				// The request didn't finished in the given time.
			case HTTPRequestStates.TimedOut:
				Debug.LogError("Processing the request Timed Out!");
				break;
			}
		}



    private void InitHomeItemStatus()
    {
        // The centre slot is fully opaque at z 200 with MoreAlpha 1; the up and down neighbours
        // sit at y 90 and -90, z 280, with alpha 0.3; up2 and down2 are transparent at y 120 and
        // -120, z 450. MoreAlpha is 0 in every slot but the centre.
        center = new HomeItemStatus()
        {
            Alpha = 1f,
            Positon = new Vector3(0,0f,200f),
            MoreAlpha = 1f
        };
        down = new HomeItemStatus()
        {
            Alpha = 0.3f,
            Positon = new Vector3(0,-90,280f),
            MoreAlpha = 0f
        };
        down2 = new HomeItemStatus()
        {
            Alpha = 0f,
            Positon = new Vector3(0,-120,450f),
            MoreAlpha = 0f
        };
        up = new HomeItemStatus()
        {
            Alpha = 0.3f,
            Positon = new Vector3(0,90,280f),
            MoreAlpha = 0f,
        };
        up2 = new HomeItemStatus()
        {
            Alpha = 0f,
            Positon = new Vector3(0,120,450f),
            MoreAlpha = 0f
        };

    }



}
