/*
 * Drives the edit and clear buttons of a video list screen, acting on whichever list the shared
 * MovieData singleton says is showing, as set by VideoType and SubVideoType. The edit button
 * toggles MovieData.EditStatus and then shows or hides the delete controls on every poster. The
 * clear button first checks the current list for emptiness, then opens a confirmation dialog whose
 * answer comes back through ConfirmAct. Confirmed clears go either to VideoRequestManager for
 * server deletion or to SDKNative.DeviceAPI on the device. Server deletions report back through
 * static WingVideoDataManager events, and the handlers adjust the page number and re-request the
 * list.
 */
using System;
using System.Collections;
using UnityEngine;


public class EditModeManager : MonoBehaviour {
    public GameObject editBtn;
    public GameObject ClearBtn;
    /// <summary>
    /// Invoked after every confirmed clear, once the matching deletion calls have been issued, even
    /// when no list type matched; null means no one is told.
    /// </summary>
    public Action ClearCallBack;

    /// <summary>
    /// Subscribes to static events, so OnDestroy must remove the same handlers or the static
    /// delegates keep calling into a destroyed component.
    /// </summary>
    void Start () {
        UIEventListener.Get(editBtn).onClick = new UIEventListener.VoidDelegate(EditBtnOnClick);
        UIEventListener.Get(ClearBtn).onClick = new UIEventListener.VoidDelegate(ClearBtnOnClick);

        WingVideoDataManager.OnDelFavorite += OnDelFavoriteResult;
        WingVideoDataManager.OnDelHistory += OnDelHistoryResult;
    }

    public void OnDestroy() {
        WingVideoDataManager.OnDelFavorite -= OnDelFavoriteResult;
        WingVideoDataManager.OnDelHistory -= OnDelHistoryResult;
    }

    /// <summary>
    /// Answer from the confirmation dialog opened in ClearBtnOnClick: 0 runs the clear for the list
    /// currently shown, any other value only logs. Favourites are deleted on the server. History is
    /// deleted on the server only for a logged-in user and is otherwise wiped on the device. Phone
    /// videos and downloads are wiped on the device. Other SubVideoType values under localVideo,
    /// such as fly, match no branch and delete nothing.
    /// </summary>
    void ConfirmAct(int act) {
        if (act == 0) {
            if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite") {
                SingleTon<VideoRequestManager>.Instance.DelFavoriteVideo("0");
                SDKNative.DeviceAPI.UpdateFavouriteList();
            } else if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "History") {
                if (UserData.IsUserLogin) {
                    SingleTon<VideoRequestManager>.Instance.DelHistoryVideo("0");
                    SDKNative.DeviceAPI.UpdateHistoryList();
                }
                else
                {
                    StartCoroutine(ClearLocalHistory());
                }
            } else if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo") {
                if (SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
                    SDKNative.DeviceAPI.DeleteAllLocalVideos();
                    SDKNative.DeviceAPI.UpdateLocalVideoList();
                } else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "downloadedMovies") {
                    SDKNative.DeviceAPI.DeleteAllDownload();
                    // The in-memory download list is emptied here at once, so the later empty
                    // checks in EditBtnOnClick and ClearBtnOnClick see no downloads.
                    SingletonForInstance<MovieData>.Instance.MDownloadVideoModels.Clear();
                    SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_CacheVideo"), true);
                }
            }
            if (ClearCallBack != null) {
                ClearCallBack();
            }
        } else {
            VelbebexDebug.Log("Cancel empty");
        }
    }

    /// <summary>
    /// Both calls run during StartCoroutine's first step, before it returns, because the body
    /// reaches yield break without any earlier yield.
    /// </summary>
    IEnumerator ClearLocalHistory() {
        SDKNative.DeviceAPI.DeleteAllHistory();
        SDKNative.DeviceAPI.UpdateHistoryList();
        yield break;
    }

    /// <summary>
    /// Leaving edit mode always succeeds. Entering it is refused when the list for the current view
    /// is null or empty. Phone videos are checked against LocalVideoModels, downloads against
    /// MDownloadVideoModels, history against mHistoryModels, and every other view, favourites
    /// included, against Mediums. Other localVideo subtypes pass with no check. An early return
    /// leaves EditStatus and all posters untouched.
    /// </summary>
    void EditBtnOnClick(GameObject obj) {
        if (SingletonForInstance<MovieData>.Instance.EditStatus) {
            SwitchEditorMode();
        } else {
            if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo") {
                if (SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
                    if (SingletonForInstance<MovieData>.Instance.LocalVideoModels == null ||
                        SingletonForInstance<MovieData>.Instance.LocalVideoModels.Count <= 0) {
                        return;
                    }
                } else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "downloadedMovies") {
                    if (SingletonForInstance<MovieData>.Instance.MDownloadVideoModels == null ||
                        SingletonForInstance<MovieData>.Instance.MDownloadVideoModels.Count <= 0) {
                        return;
                    }
                }
            } else if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "History") {
                if (SingletonForInstance<MovieData>.Instance.mHistoryModels == null ||
                    SingletonForInstance<MovieData>.Instance.mHistoryModels.Count <= 0) {
                    return;
                }
            }
            else if (SingletonForInstance<MovieData>.Instance.Mediums == null || SingletonForInstance<MovieData>.Instance.Mediums.Count <= 0) {
                return;
            }

            SwitchEditorMode();
        }

        // Reads EditStatus after the toggle, so the posters follow the new state. Download posters
        // hide their download icon while editing and refresh their download status when editing
        // ends. In other views, only the delete control on each PosterItem is switched.
        if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo" && SingletonForInstance<MovieData>.Instance.SubVideoType == "downloadedMovies") {
            foreach (DownloadPoster poster in SingletonForInstance<MovieData>.Instance.MDownloadPosterItems) {
                poster.SetDeleteActive(SingletonForInstance<MovieData>.Instance.EditStatus);
                if (SingletonForInstance<MovieData>.Instance.EditStatus) {
                    poster.HideDownloadIcon();
                } else {
                    poster.UpdateDownloadStatus();
                }
            }
        } else {
            foreach (GameObject item in SingletonForInstance<MovieData>.Instance._MPosterItems) {
                item.GetComponent<PosterItem>().SetDeleteActive(SingletonForInstance<MovieData>.Instance.EditStatus);
            }
        }
    }

    /// <summary>
    /// Each empty list shows its own toast and stops before the dialog; for favourites, the toast
    /// depends on whether the user is logged in. View types not named here go straight to the
    /// confirmation, whose answer arrives in ConfirmAct.
    /// </summary>
    void ClearBtnOnClick(GameObject obj) {
        if (SingletonForInstance<MovieData>.Instance.VideoType == "localVideo") {
            if (SingletonForInstance<MovieData>.Instance.SubVideoType == "phone") {
                if (SingletonForInstance<MovieData>.Instance.LocalVideoModels == null || SingletonForInstance<MovieData>.Instance.LocalVideoModels.Count <= 0) {
                    SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_LocalVideo"), true);
                    return;
                }
            } else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "downloadedMovies") {
                if (SingletonForInstance<MovieData>.Instance.MDownloadVideoModels == null || SingletonForInstance<MovieData>.Instance.MDownloadVideoModels.Count <= 0) {
                    SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_CacheVideo"), true);
                    return;
                }
            } else if (SingletonForInstance<MovieData>.Instance.SubVideoType == "fly") {
                if (SingletonForInstance<MovieData>.Instance.LocalVideoModels == null || SingletonForInstance<MovieData>.Instance.LocalVideoModels.Count <= 0) {
                    SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_FlyscreenVideo"), true);
                    return;
                }
            }
        } else if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "History") {
            if (SingletonForInstance<MovieData>.Instance.mHistoryModels == null || SingletonForInstance<MovieData>.Instance.mHistoryModels.Count <= 0) {
                SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_HistoryVideo"), true);
                return;
            }
        } else if (SingletonForInstance<MovieData>.Instance.VideoType == "My" && SingletonForInstance<MovieData>.Instance.SubVideoType == "Favourite") {
            if (SingletonForInstance<MovieData>.Instance.Mediums == null || SingletonForInstance<MovieData>.Instance.Mediums.Count <= 0) {
                if (UserData.IsUserLogin)
                {
                    SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_CollectVideo"), true);
                    return;
                }
                else
                {
                    SingleTon<WingToastManager>.Instance.Show(Localization.Get("Movie_Toast_No_Login"), true);
                    return;
                }
            }
        }

        SingleTon<WingConfirmManager>.Instance.Show(Localization.Get("Movie_Delete_Confirm"), true, ConfirmAct, 2);
    }

    /// <summary>
    /// EditStatus lives on the shared MovieData singleton, so every reader sees the change at once.
    /// </summary>
    void SwitchEditorMode() {
        SingletonForInstance<MovieData>.Instance.EditStatus = !SingletonForInstance<MovieData>.Instance.EditStatus;
    }

    /// <summary>
    /// Acts only on success. When WingVideoDataManager.DelMark is "0", the list restarts at page 1.
    /// Otherwise the page steps back by one when Mediums held a single entry and the page is above
    /// 1: page 3 with one entry requests page 2, while page 1 stays 1. MPageRequest is then set and
    /// the favourite list is re-requested with MPageCount.
    /// </summary>
    void OnDelFavoriteResult(string key, bool success) {
        if (success) {
            if (SingleTon<WingVideoDataManager>.Instance.DelMark == "0") {
                SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
            }
            else {
                if (SingletonForInstance<MovieData>.Instance.Mediums.Count == 1 && SingletonForInstance<MovieData>.Instance.MCurrentPage > 1) {
                    SingletonForInstance<MovieData>.Instance.MCurrentPage--;
                }
            }
            SingletonForInstance<MovieData>.Instance.MPageRequest = true;
            SingleTon<VideoRequestManager>.Instance.GetFavouriteVideoList(SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
        }
    }

    /// <summary>
    /// Same page handling as OnDelFavoriteResult, but counted on mHistoryModels and followed by a
    /// history list request.
    /// </summary>
    void OnDelHistoryResult(string key, bool success) {
        if (success) {
            if (SingleTon<WingVideoDataManager>.Instance.DelMark == "0") {
                SingletonForInstance<MovieData>.Instance.MCurrentPage = 1;
            } else {
                if (SingletonForInstance<MovieData>.Instance.mHistoryModels.Count == 1 && SingletonForInstance<MovieData>.Instance.MCurrentPage > 1) {
                    SingletonForInstance<MovieData>.Instance.MCurrentPage--;
                }
            }

            SingletonForInstance<MovieData>.Instance.MPageRequest = true;
            SingleTon<VideoRequestManager>.Instance.GetHistoryVideoList(SingletonForInstance<MovieData>.Instance.MCurrentPage, SingletonForInstance<MovieData>.Instance.MPageCount);
        }
    }
}
