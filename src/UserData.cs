/*
 * Static store for the signed-in user's profile. parseUserData copies name, token, score, VIP
 * level and avatar out of a JSON object. initUserInfo derives IsVIP from that level and falls back
 * to the device. clearUserInfo resets every field. All members are static, so the whole app shares
 * one user.
 */
using System;
using System.Text;
using LitJson;
using UnityEngine;

public class UserData
{
	private static string token = string.Empty;
    private static string userName = string.Empty;
	private static bool isVIP = false;
    private static string points = string.Empty;
    private static string picture = string.Empty;
    private static string vipRight = string.Empty;
    private static string userID = null;
    private static string account = null;
    

    public static string UserName
    {
        get { return userName; }
        set { userName = value; }
    }

	public static string Token
	{
        get { return token; }
		set { token = value; }
	}

    /// <summary>
    /// The user's id on the content service; null while none is known.
    /// </summary>
    public static string UserID
    {
        get { return userID; }
        set { userID = value; }
    }

	public static bool IsVIP 
	{
        get { return isVIP; }
		set { isVIP = value; }
	}

    public static string Points
    {
        get { return points; }
        set { points = value; }
    }

    public static string Picture
    {
        get { return picture; }
        set { picture = value; }
    }

    /// <summary>
    /// The VIP level of the user info ("VIPLevel"): "0" for none, "1" silver, "2" gold, "3"
    /// platinum.
    /// </summary>
    public static string VipLevel
    {
        // Read-only; within this class, only parseUserData writes it.
        get { return vipRight; }
    }

    /// <summary>
    /// The account the user signed in with; the device's user info does not carry it, so it stays
    /// null.
    /// </summary>
    public static string Account
    {
        get { return account; }
        set { account = value; }
    }

    public static bool IsUserLogin
    {
        // Signed in means a non-empty token; clearUserInfo resets it to empty.
        get { return !string.IsNullOrEmpty(token); }     
    }

    public static void initUserInfo(string jsonStr)
    {
       // With a null or empty string the parse is skipped, and IsVIP keeps its earlier value.
       if (jsonStr != null && jsonStr != string.Empty)
       {
           JsonDataUtil.parseUserData(jsonStr);
           // IsVIP is true unless vipRight is exactly "0" at this point.
           IsVIP =  ("0".Equals(vipRight) ? false : true);
       }
       // A user who is not VIP by level still counts as VIP when DeviceVIP returns true.
       if (!IsVIP) 
	   {
           IsVIP = SDKNative.DeviceAPI.DeviceVIP();
       }
       Debug.Log("morgan VIP:" + isVIP.ToString());
    }

    public static void clearUserInfo()
    {
        // Restores each field to its initial value, including null for userID and account.
        isVIP = false;
        token = string.Empty;
        userName = string.Empty;
        points = string.Empty;
        picture = string.Empty;
        vipRight = string.Empty;
        userID = null;
        account = null;
    }

    public static void parseUserData(JsonData jsonData) 
    {
        // Score is stored as Points and Avatar as Picture. IsVIP, UserID and Account are left
        // unchanged.
        UserName = JsonDataUtil.GetString(jsonData, "UserName");
        Token = JsonDataUtil.GetString(jsonData, "Token");
        Points = JsonDataUtil.GetString(jsonData, "Score");
        vipRight = JsonDataUtil.GetString(jsonData, "VIPLevel");
        Picture = JsonDataUtil.GetString(jsonData, "Avatar");
    } 

}
