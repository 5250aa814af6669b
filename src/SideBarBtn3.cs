/*
 * Download button on the side bar, run as a small state machine over downloadStatus: 1 starts a
 * mission, 2 pauses it, 4 resumes it, 16 starts it again, and 8 only redraws the completed icon.
 * PosterControl seeds the state on hover by passing the current download status to ShowIconState,
 * which both stores it and picks the sprites. A click first checks the network and a platform tip
 * value, then calls download at once, after a 1.5 s delay, or not at all. Media types "1", "2" and
 * "5" skip the state machine and open the download list instead.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 下载按钮
/// </summary>
public class SideBarBtn3 : MonoBehaviour
{
    public PosterControl mPosterControl;

	/// <summary>
	/// Written both by download and by ShowIconState, which download calls after each transition.
	/// </summary>
	private int downloadStatus = 1;

    /// <summary>
    /// The platform call in onClick fills this through ref; -1 is only its initial value.
    /// </summary>
    private int mShowNetTips = -1;

    // Use this for initialization
    void Start ()
    {
        UIEventListener.Get(gameObject).onClick += onClick;
        UIEventListener.Get(gameObject).onHover += onHover;
    }
	
	// Update is called once per frame
	void Update () 
    {
	}

    private void onHover(GameObject obj, bool isHover)
    {
        if (isHover)
        {
            mPosterControl.sideBarBtn3Hover = true;
        }
        else
        {
            mPosterControl.sideBarBtn3Hover = false;
        }
    }

    private void onClick(GameObject obj)
    {
        // With a network status of -1, the click ends at toast -102, and neither the tip query nor
        // download runs.
        if (ObjectInstanceUtil.GetNetStatus() == -1)
        {
            ToastManager.Instance.Show(-102);
            return;
        }

        // The result lands in mShowNetTips. A value of 1 shows a toast and downloads after a
        // delay, 0 shows a different toast and does not download, and any other value downloads at
        // once.
        PicoUnityActivity.CallObjectMethod<int>(ref mShowNetTips, "showNetTips", 0);
        if (mShowNetTips == 1)
        {
            ToastManager.Instance.Show(Localization.Get("Toast_Use_Mobile_Network"));

            // wait toast show finish, toast duration is 2s
            StartCoroutine(waitAndDownload());
        }
        else if(mShowNetTips == 0)
        {
            ToastManager.Instance.Show(Localization.Get("Toast_Open_Mobile_Network"));
        }
        else
        {
            download();
        }
    }

    /// <summary>
    /// Started by onClick. If this GameObject is deactivated or destroyed during the 1.5 s wait,
    /// Unity stops the coroutine and download never runs.
    /// </summary>
    IEnumerator waitAndDownload()
    {
        // wait toast show finish, toast duration is 2s
        yield return new WaitForSeconds(1.5f);

        download();
    }

    void download()
    {
        // The model is read at call time, so a delayed download uses whatever model the poster
        // holds after the wait.
        MVideoModel _tmpVideoModel = mPosterControl.VideoModel;
        if (_tmpVideoModel == null)
        {
            Debug.LogWarning("SideBarBtn3--> no video data");
            return;
        }

        Debug.Log("SideBarBtn3-->OnClickmp4Url=" + _tmpVideoModel.VideoMP4Url +
                    " mid= " + _tmpVideoModel.VideoModelID +
                    " name= " + _tmpVideoModel.VideoModelDisplayName);

        Debug.Log("SideBarBtn3-->imagelink=" + _tmpVideoModel.VideoModelThumbPath + " provider= " + _tmpVideoModel.VideoProvider + " mediaType= " + _tmpVideoModel.VideoMediaType);

        Debug.Log("SideBarBtn3--> is3D=" + _tmpVideoModel.Is3DVideo);

        // Media types "1", "2" and "5" leave downloadStatus untouched: they clear the hover flag,
        // set isAlreadyTrue and open the download list.
        if (_tmpVideoModel.VideoMediaType != null)
        {
            switch (_tmpVideoModel.VideoMediaType)
            {
                case "5":
                case "1":
                case "2":
                    {
                        mPosterControl.sideBarBtn3Hover = false;
                        mPosterControl.isAlreadyTrue = true;
                        DetailsTool.ShowDownloadlist(_tmpVideoModel);
                        return;
                    }
                default:
                    break;
            }
        }

        int _type3d = 0;
        if (_tmpVideoModel.Is3DVideo)
        {
            _type3d = 1;
        }

        int _type360 = 0;
        if (_tmpVideoModel.Is360Video)
        {
            _type360 = 1;
        }

        string _playUrl = _tmpVideoModel.VideoMP4Url;
        // Only the provider value "velbebexServer" switches to VideoModelPlayUrl; every other
        // provider uses VideoMP4Url. VideoProvider must be non-null for this Equals call.
        if (_tmpVideoModel.VideoProvider.Equals("velbebexServer"))
        {
            _playUrl = _tmpVideoModel.VideoModelPlayUrl;
        }

        switch (downloadStatus)
        {
            case 1:
                {
                    // VideoModelDuration must hold an integer. Otherwise int.Parse throws
                    // FormatException and the state stays at 1.
                    DetailsTool.startMission(
                    _playUrl,
                    _tmpVideoModel.VideoModelID.ToString(),
                    _tmpVideoModel.VideoModelDisplayName,
                    _tmpVideoModel.VideoModelThumbPath,
                    _tmpVideoModel.VideoProvider,
                    _tmpVideoModel.VideoWidth,
                    _tmpVideoModel.VideoHight,
                    _tmpVideoModel.VideoMediaType,
                    int.Parse(_tmpVideoModel.VideoModelDuration),
                    _type3d,
                    _type360);

                    // After a start, the state becomes 2 with the downloading icon and toast 2.
                    // The restart path for 16 does the same without the toast.
                    downloadStatus = 2;
                    ShowIconState(downloadStatus);
                    ToastManager.Instance.Show(2);
                    break;
                }
            case 2:
                {
                    // States 2 and 4 alternate: pause moves to 4 and resume moves back to 2, each
                    // with its matching icon.
                    DetailsTool.pauseMission(_tmpVideoModel.VideoModelID.ToString());
                    downloadStatus = 4;

                    ShowIconState(downloadStatus);

                    break;
                }
            case 4:
                {
                    DetailsTool.resumeMission(_tmpVideoModel.VideoModelID.ToString());
                    downloadStatus = 2;

                    ShowIconState(downloadStatus);

                    break;
                }
            case 8:
                {
                    // exist
                    downloadStatus = 8;
                    // A completed download stays at 8, and the click only redraws the completed
                    // icon.
                    ShowIconState(downloadStatus);
                    break;
                }
            case 16:
                {
                    DetailsTool.startMission(
                        _playUrl,
                        _tmpVideoModel.VideoModelID.ToString(),
                        _tmpVideoModel.VideoModelDisplayName,
                        _tmpVideoModel.VideoModelThumbPath,
                        _tmpVideoModel.VideoProvider,
                        _tmpVideoModel.VideoWidth,
                        _tmpVideoModel.VideoHight,
                        _tmpVideoModel.VideoMediaType,
                        int.Parse(_tmpVideoModel.VideoModelDuration),
                        _type3d,
                        _type360);

                    downloadStatus = 2;
                    ShowIconState(downloadStatus);
                    break;
                }
            default:
                {
                    // Reached when ShowIconState was given a value other than 1, 2, 4, 8 or 16;
                    // downloadStatus keeps that value.
                    Debug.LogError("Something is wrong here !!!!  downloadStatus = " + downloadStatus);
                    break;
                }
        }
    }

    void ShowFailedToast()
    {
        ToastManager.Instance.Show(-115);
    }

    public void ShowIconState(int state)
    {
        // The state is stored first, so a call from PosterControl also decides which branch the
        // next download() takes.
        downloadStatus = state;
        // Known states pick their normal and hover sprites. Any other value falls back to the
        // state 1 sprites, while downloadStatus keeps the unknown number. The completed state uses
        // one sprite for both normal and hover.
        switch (state)
        {
            case 1:
                {
                    transform.GetComponent<UISprite>().spriteName = "button_posters_download";
                    transform.GetComponent<UIButton>().normalSprite = "button_posters_download";
                    transform.GetComponent<UIButton>().hoverSprite = "button_posters_download_schoose";
                    break;
                }
            case 2:
                {
                    transform.GetComponent<UISprite>().spriteName = "button_posters_downloading";
                    transform.GetComponent<UIButton>().normalSprite = "button_posters_downloading";
                    transform.GetComponent<UIButton>().hoverSprite = "button_posters_downloading_schoose";
                    break;
                }
            case 4:
                {
                    transform.GetComponent<UISprite>().spriteName = "button_posters_download_pause";
                    transform.GetComponent<UIButton>().normalSprite = "button_posters_download_pause";
                    transform.GetComponent<UIButton>().hoverSprite = "button_posters_download_pause_choose";
                    break;
                }
            case 8:
                {
                    transform.GetComponent<UISprite>().spriteName = "button_posters_download_complete";
                    transform.GetComponent<UIButton>().normalSprite = "button_posters_download_complete";
                    transform.GetComponent<UIButton>().hoverSprite = "button_posters_download_complete";
                    break;
                }
            case 16:
                {
                    transform.GetComponent<UISprite>().spriteName = "button_posters_download_failed";
                    transform.GetComponent<UIButton>().normalSprite = "button_posters_download_failed";
                    transform.GetComponent<UIButton>().hoverSprite = "button_posters_download_failed_schoose";
                    break;
                }
            default:
                {
                    transform.GetComponent<UISprite>().spriteName = "button_posters_download";
                    transform.GetComponent<UIButton>().normalSprite = "button_posters_download";
                    transform.GetComponent<UIButton>().hoverSprite = "button_posters_download_schoose";
                    break;
                }
        }
    }
}
