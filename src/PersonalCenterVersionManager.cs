/*
 * Drives a version check and update download from a settings screen. A click on the version entry,
 * allowed only while PersonalCenterMainControll.status is 0, fetches a JSON document with WWW and
 * compares its versionId with getVersionName. If they differ, the download button appears.
 * Downloading calls downloadFile through CallObjectMethod and keeps the returned task id, and a
 * coroutine polls getDownloadTaskStatus to move the slider. The private status field decides what
 * the next click does.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using LitJson;


public class PersonalCenterVersionManager : MonoBehaviour, ICallBack
{

    private String nowVersion = null;


    /// <summary>
    /// Static, so every instance of this component shares one message.
    /// </summary>
    public static String versionCheckStatus = string.Empty;
    private String newVersion = "none";
    /// <summary>
    /// -1 means no download task; while it is -1, removeDownloadTask and getDownloadTaskStatus
    /// return defaults without calling out.
    /// </summary>
    private long versionUpdateTaskId = -1;

    private int DOWNLOAD_TYPE = 0;
    private String versionURL = "http://version.example:8080/version/version.txt";
    private String apkURL = "none";
    private String fileName = "none";
    private String errMessage = "none";
    /// <summary>
    /// Click state: 0 starts a version check, 1 compares versions and starts the download, and -1
    /// matches no case in VersionClick.
    /// </summary>
    private int status = 0;

    private GameObject versionObj;

    public UISlider progressBar;

    private GameObject versionGroup;
    private GameObject versionProgressBar;
    private GameObject versionCheckText;
    private GameObject versionCheckIcon;
    private GameObject DownloadBtn;

    private Boolean wwwReturnOK = false;
    private Boolean needUpdate = false;
    // Use this for initialization
    void Start()
    {
        versionObj = GameObject.Find("/UI Root/PersonalCenterVersionUpdate");

        versionGroup = GameObject.Find("/UI Root/VersionGroup");

        versionCheckText = GameObject.Find("/UI Root/VersionGroup/text");

        versionCheckIcon = GameObject.Find("/UI Root/VersionGroup/Texture");

        DownloadBtn = GameObject.Find("/UI Root/VersionGroup/DownloadBtn");

        if (DownloadBtn != null)
        {
            UIEventListener.Get(DownloadBtn).onClick = DownloadClick;
        }

        // The slider starts hidden at alpha 0 and is shown only when a download starts.
        progressBar = GameObject.Find("/UI Root/VersionGroup/PersonalCenterVersionProgress").GetComponent<UISlider>();

        progressBar.alpha = 0;

        // The group is hidden only after all its children have been found, because GameObject.Find
        // skips inactive objects.
        DownloadBtn.SetActive(false);
        versionGroup.SetActive(false);

        if (versionObj != null)
        {

            UIEventListener.Get(versionObj).onClick = VersionClick;
        }

        GameObject removeObj = GameObject.Find("/UI Root/removeTaskButton");

        if (removeObj != null)
        {
            UIEventListener.Get(removeObj).onClick = RemoveClick;
        }
    }

    private String getNowVersion()
    {
        // The installed version name is fetched once and reused on later calls.
        if (nowVersion == null)
        {

            PicoUnityActivity.CallObjectMethod<string>(ref nowVersion, "getVersionName");
        }
        Debug.Log("android version is " + nowVersion);
        return nowVersion;

    }

    public int removeDownloadTask()
    {
        if (versionUpdateTaskId != -1)
        {

           int removeCount = 0 ;
            PicoUnityActivity.CallObjectMethod<int>(ref removeCount, "removeDownloadTask", versionUpdateTaskId);

            return removeCount;
        }
        return 0;
    }

    public long downLoadAPK()
    {
        Debug.Log("downLoadAPK before id = " + versionUpdateTaskId);
        Debug.Log("downLoadAPK fileName = " + fileName);
        // The returned task id is kept for status polling and removal.
        PicoUnityActivity.CallObjectMethod<long>(ref versionUpdateTaskId, "downloadFile", apkURL, fileName, DOWNLOAD_TYPE);
        Debug.Log("downLoadAPK after id = " + versionUpdateTaskId);

        PicoUnityActivity.CallObjectMethod("notifyNewVersion", newVersion, apkURL, versionUpdateTaskId, "no md5", 2);

        return versionUpdateTaskId;

    }


    public IEnumerator getVersionInfo()
    {
        WWW www = new WWW(versionURL);
        yield return www;

        // On a failed request, the error text becomes the message and status goes back to 0, so
        // the next click retries the check.
        if (www.error != null)
        {
            Debug.Log("get error is :" + www.error);

            wwwReturnOK = false;

            versionCheckStatus = www.error;

            versionCheckIcon.SetActive(false);
            status = 0;
            yield break;

        }
        else
        {

            Debug.Log("get request ok : " + www.text);
            wwwReturnOK = true;

            // versionJson needs the keys versionId and apkURL; for example, versionId 1.2 gives a
            // file name ending in _1.2.apk.
            String[] result = versionJson(www.text);
            newVersion = result[0].ToString();
            versionCheckStatus = newVersion + "版本\n新版本发布，请及时更新。";
			PersonalCenterMainControll.status = 1;

            apkURL = result[1].ToString();

            fileName = "velbebexWing_" + newVersion + ".apk";

        }

        versionCheckIcon.SetActive(false);

        needUpdate = versionNeedUpdate();

        // The installed version is the message only briefly; one of the two branches below
        // overwrites it.
        versionCheckStatus = getNowVersion();

        if (needUpdate)
        {
            DownloadBtn.SetActive(true);
            status = -1;
            versionCheckStatus = newVersion + "版本\n新版本发布，请及时更新。";

        }
        else
        {
            DownloadBtn.SetActive(false);
            status = 0;
            versionCheckStatus = getNowVersion() + "版本\n您的软件当前是最新版本。";
            Debug.Log("version is not need to update");
        }

    }

    public int[] getDownloadTaskStatus()
    {
        Debug.Log("getDownloadTaskStatus id = " + versionUpdateTaskId);
        if (versionUpdateTaskId != -1)
        {
           

            // Three -1 entries are returned when no task exists; notifyProgressBar uses index 0
            // divided by index 1 as the progress fraction.
            int[] taskStatus = {-1,-1,-1};

            PicoUnityActivity.CallObjectMethod<int[]>(ref taskStatus, "getDownloadTaskStatus", versionUpdateTaskId);
            return taskStatus;
        }
        int[] defaultStatus = { -1, -1, -1 };
        return defaultStatus;
    }


    public Boolean versionNeedUpdate()
    {


        // An update is needed only when a version was fetched and its string differs from the
        // installed one; any difference counts, including an older number.
        if (newVersion.Equals("none") || newVersion.Equals(getNowVersion()))
        {
            return false;
        }

        return true;
    }

    public String[] versionJson(String jsonStr)
    {
        String[] result = { string.Empty, string.Empty };
        JsonData jsonValue = JsonMapper.ToObject(jsonStr);

        result[0] = jsonValue["versionId"].ToString();
        result[1] = jsonValue["apkURL"].ToString();

        return result;

    }

    private void VersionClick(GameObject obj)
    {
		// PersonalCenterMainControll.status works as a shared gate: clicks are taken only at 0,
		// and this handler sets it to 1.
		if (PersonalCenterMainControll.status != 0) {
			return;
		}
		PersonalCenterMainControll.status = 1;
        switch (status)
        {
            case 0:
			
                versionGroup.SetActive(true);
                
                versionCheckIcon.SetActive(true);

                DownloadBtn.SetActive(false);

                // While the check runs, -1 makes VersionClick match no case. getVersionInfo then
                // sets 0 on error or when no update is needed, and keeps -1 when the download
                // button is shown.
                status = -1;

                versionCheckStatus = "正在检查更新";

                StartCoroutine(getVersionInfo());

                break;
            case 1:
                needUpdate = versionNeedUpdate();

                versionCheckStatus = getNowVersion();

                if (needUpdate)
                {
                    DownloadBtn.SetActive(true);
                    status = -1;

                    progressBar.alpha = 1;

                    versionCheckStatus = newVersion + "版本\n新版本发布，请及时更新。";
                    long downLoadId = downLoadAPK();
                    Debug.Log("download start =  " + downLoadId);

                    StartCoroutine(notifyProgressBar());


                }
                else
                {
                    DownloadBtn.SetActive(false);
                    status = 0;
                    versionCheckStatus = getNowVersion() + "版本\n您的软件当前是最新版本。";
                    Debug.Log("version is not need to update");
                }






                break;
        }
    }

    private void DownloadClick(GameObject obj)
    {
       
        DownloadBtn.SetActive(false);
        status = -1;

        

        progressBar.alpha = 1;

        versionCheckStatus = newVersion + "版本\n新版本发布，请及时更新。";
        long downLoadId = downLoadAPK();
        Debug.Log("download start =  " + downLoadId);
        
        StartCoroutine(notifyProgressBar());

    }

    private void RemoveClick(GameObject removeObj)
    {
        removeDownloadTask();

        // Resetting status to 0 makes notifyProgressBar clear the slider and stop on its next
        // pass, and lets the next click restart the check.
        status = 0;

        versionCheckStatus = "取消下载";
    }

    IEnumerator notifyProgressBar()
    {
        Boolean isProgress = true;

  

        while (isProgress)
        {
            int[] taskStatus = getDownloadTaskStatus();

            // Example: 30 of 120 units gives 0.25; with the default -1 values the ratio is 1.
            float progressPer = (float)taskStatus[0] / (float)taskStatus[1];
            Debug.Log("download status =  " + taskStatus[0] + " and " + taskStatus[1] + " and " + progressPer);

            if (status == 0 || versionUpdateTaskId == -1)
            {
                
                progressBar.value=0;
                yield break;
            }

            // The slider rises by 0.01 per frame until it reaches the reported fraction, so going
            // from 0 to 0.25 takes about 25 frames.
            while (progressBar.value < progressPer)
            {
				progressBar.value += 0.01f;
                yield return progressBar.value;

            }          

            // The loop ends once the task reports progress and the slider stands at 1; otherwise
            // it polls again after two seconds.
            if (taskStatus[0] != -1 && progressBar.value == 1.0)
            {
                isProgress = false;

                versionCheckStatus = "下载完成准备安装";
            }

            yield return new WaitForSeconds(2);
        }

    }

    void Update()
    {
        // The message is copied every frame, so any change to versionCheckStatus shows on the next
        // frame.
        versionCheckText.GetComponent<EasyFontTextMesh>().Text = versionCheckStatus;
    }

    public void httpCallBack(String key, String result)
    {
    }

    public void httpCallBack(String result)
    {
    }
}
