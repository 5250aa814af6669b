/*
 * Wraps the native device download API. Both StartMission overloads first ask the native side
 * whether the entry already exists. If it does, they show a localized toast and stop; otherwise
 * they pass the item's metadata to InsertDownload. The other methods forward a mid and an optional
 * itemId to pause, resume, or query size, state and speed, logging most results, and progress is
 * derived from the two size queries.
 */
using UnityEngine;

public class DownloadManager : SingleTon<DownloadManager>
{
    public void StartMission(DownloadModel model)
    {
        VelbebexDebug.Log("StartMission " + model.Mid);
        // Existence is checked by both Mid and Itemid, so asking for an entry that is already
        // queued only shows the toast and inserts nothing.
        bool ret = SDKNative.DeviceAPI.ExistDownload(model.Mid, model.Itemid);
        if (ret)
        {
            SingleTon<WingToastManager>.Instance.Show(Localization.Get("Detail_DownloadlistAdded"), true);
            return;
        }
        // Enum fields are cast to int because the native call takes ints; the argument order has
        // to match the InsertDownload parameter list exactly.
        SDKNative.DeviceAPI.InsertDownload(model.Mid, model.Itemid, model.Title, model.Playurl, model.Downloadurl, model.Imagelink,
            model.Playtime, model.Duration, (int)model.Provider, (int)model.Movietype, (int)model.Mediatype, (int)model.Logo, model.Total, model.Episode,
            model.Play265M3u8, model.Play264M3u8, model.Play265Mp4, model.Play264Mp4, model.Reserver0, model.Reserver1, model.Reserver2, model.Reserver3, model.Reserver4, model.Reserver5);
    }

    public void StartMission(Medium medium)
    {
        VelbebexDebug.Log("StartMission " + medium.Mid);
        // A Medium has no item id, so null is passed here and again to InsertDownload, making the
        // entry keyed by Mid alone.
        bool ret = SDKNative.DeviceAPI.ExistDownload(medium.Mid, null);
        if (ret)
        {
            SingleTon<WingToastManager>.Instance.Show(Localization.Get("Detail_DownloadlistAdded"), true);
            return;
        }
        // The download source depends on the provider: provider value 0 downloads from
        // medium.Source, and any other provider downloads from the same PlayUrl it plays from.
        string source = (int)medium.MovieProvider == 0 ? medium.Source : medium.PlayUrl;
        // All six reserve slots are passed as null for this overload.
        SDKNative.DeviceAPI.InsertDownload(medium.Mid, null, medium.Title, medium.PlayUrl, source, medium.ImageLink2,
            medium.HistoryPlaytime, medium.Duration, (int)medium.MovieProvider, (int)medium.MovieType, (int)medium.MediaType, (int)medium.LogoType, medium.Total, medium.NowEpisode,
            medium.Play265M3u8, medium.Play264M3u8, medium.Play265Mp4, medium.Play264Mp4, null, null, null, null, null, null);
    }

    //暂停
    public void PauseMission(string mid, string itemId = null)
    {
        VelbebexDebug.Log("PauseMission " + mid);
        SDKNative.DeviceAPI.PauseDownload(mid,itemId);
    }

    //恢复
    public void ResumeMission(string mid, string itemId = null)
    {
        VelbebexDebug.Log("ResumeMission " + mid);
        SDKNative.DeviceAPI.ResumeDownload(mid,itemId);
    }

    //获取进度
    public float GetDownloadProgress(string mid, string itemId = null)
    {
        // Both sizes are fetched from native storage on every call and logged. For example,
        // 25,000,000 bytes received of 100,000,000 total gives 0.25.
        return (float)GetDownloadCurrentSize(mid, itemId) / (float)GetDownloadTotalSize(mid, itemId);
    }

    public long GetDownloadTotalSize(string mid, string itemId = null)
    {
        long num = SDKNative.DeviceAPI.DownloadTotalSize(mid, itemId);
        VelbebexDebug.Log("TotalSize:" + num);
        return num;
    }

    public long GetDownloadCurrentSize(string mid, string itemId = null)
    {
        long num = SDKNative.DeviceAPI.DownloadCurrentSize(mid,itemId);
        VelbebexDebug.Log("CurrentSize:" + num);
        return num;
    }

    public DownloadStatus GetDownloadStatus(string mid, string itemId = null)
    {
        int state = SDKNative.DeviceAPI.DownloadState(mid,itemId);
        // The native int is cast straight to DownloadStatus, so the enum values must follow the
        // native numbering.
        return (DownloadStatus)state;
    }

    public long GetDownloadSpeed(string mid, string itemId = null)
    {
        long speed = SDKNative.DeviceAPI.DownloadSpeed(mid, itemId);
        VelbebexDebug.Log("Download Speed:" + speed);
        return speed;
    }
}
