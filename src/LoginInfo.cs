/*
 * Fills the profile panel from UserData once, on Start. It sets the VIP badge and level label, a
 * display name and the points text, then loads the user picture in a coroutine. VipLevel 1, 2 and
 * 3 pick a texture from Resources and a localized label. Other levels leave both as set in the
 * scene. The picture replaces defaultPic only when the download returns a body other than error.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class LoginInfo : MonoBehaviour
{
    public UITexture defaultPic;
    public GameObject myPic;
    public GameObject vipIcon;
    public UITexture icon;
    public GameObject VIPLabel;
    public GameObject LevelLabel;
    public UILabel level;
    public UILabel UserName;
    public UILabel Points;

    void Start()
    {
        #region 获取会员信息
        if (UserData.IsVIP == false)
        {
            vipIcon.SetActive(false);
            VIPLabel.SetActive(false);
            LevelLabel.SetActive(false);
        } else {
            // Non-VIP users have the VIP parts hidden above; VIP users keep them and get a
            // level-specific icon here.
            switch (UserData.VipLevel) {
            //普通白银
            case "1":
                    icon.mainTexture = Resources.Load("Silver User") as Texture2D;
                    level.text = Localization.Get("Profile_Silver_User");
                    break;

            //超级黄金
            case "2":
                    icon.mainTexture = Resources.Load("Gold User") as Texture2D;
                    level.text = Localization.Get("Profile_Gold_User");
                    break;

            //铂金豪华
            case "3":
                    icon.mainTexture = Resources.Load("Platinum User") as Texture2D;
                    level.text = Localization.Get("Profile_Platinum_User");
                    break;
            }
        }
        #endregion

        #region 获取用户名、账号
        string UN = UserData.UserName;
        // With no user name, the account is shown instead. An email keeps only the part before @,
        // so name@host gives name. Anything else keeps its first and last three characters with
        // five stars between, so abcdefghij gives abc*****hij.
        if (UN != null && UN != string.Empty) {
            UserName.text = UN;
        } else {
            string acc = UserData.Account;
            if (acc != null) {
                if (acc.Contains("@")) {
                    UserName.text = acc.Remove(acc.IndexOf("@"));
                } else {
                    string Shadacc = acc.Substring(0, 3) + "*****" + acc.Substring(acc.Length - 3, 3);
                    UserName.text = Shadacc;
                }
            }
        }
        #endregion


        #region 获取积分
        //积分
        Points.text = UserData.Points + "积分";
        #endregion

        #region 获取用户图片
        UnityEngine.Debug.Log("StartCoroutine");
        StartCoroutine(getUserPic(UserData.Picture));
        #endregion

    }

    //获取用户图片
    IEnumerator getUserPic(string url)
    {
        // With no URL no request is made, and the default picture stays.
        if (url == null || url.Equals(string.Empty)) {
            yield break;
        }

        UnityEngine.Debug.Log("www url " + url);
        WWW www = new WWW(url);
        // Suspends the coroutine until the WWW download completes.
        yield return www;

        UnityEngine.Debug.Log("load1");
        UnityEngine.Debug.Log("load msg = " + www.text);
        if (www.text != "error") {
            // Clearing defaultPic and activating myPic swaps the placeholder for the downloaded
            // texture.
            defaultPic.mainTexture = null;
            UnityEngine.Debug.Log("load2");
            myPic.SetActive(true);
            UnityEngine.Debug.Log("load3");
            myPic.GetComponent<MeshRenderer>().material.mainTexture = www.texture;
            UnityEngine.Debug.Log("load4");
        }
    }

    void Update()
    {

    }

}
