/*
 * Status bar for the player scene. Each frame it writes the clock as 12- or 24-hour text. It shows
 * the media name when MediaInfoReady arrives and picks a battery icon from the status and level
 * held in VelbebexData. Awake copies the device's battery state into VelbebexData, then Start
 * draws the icon and registers for both messages; OnDestroy unregisters them.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// This script manage Status Bar infomation display in player scene
/// </summary>
public class PlayerSystemInfoDisplay:MonoBehaviour,IMsgHandle
{

    [SerializeField]
	private GameObject SystemTimeTextObj;

    [SerializeField]
    private UILabel mVideoName;

    [SerializeField]
    private GameObject BatteryStatusIconObj;

    string time;
    BaseNativeInterfaces.BatteryStatus Status;
    int Level;
    bool time12 = true;
    void Awake()
    {
        StartCoroutine(UpdateTime());
        // Runs in Awake so VelbebexData holds the device's values before UpdateBatteryStyle in
        // Start reads them.
        UpdateBatteryStatus();
    }
    void Start()
    {
        UpdateBatteryStyle();
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.MediaInfoReady, this);
        SingleTon<MsgManager>.Instance.RegistMsg(MsgID.BatteryStatusUpdate, this);
        // Start runs before the first Update, so the clock format is settled before the first
        // frame is drawn.
        time12 = SDKNative.DeviceAPI.Is12HourFormat();
    }

    void OnDestroy()
    {
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.MediaInfoReady, this);
        SingleTon<MsgManager>.Instance.RemoveMsg(MsgID.BatteryStatusUpdate, this);
    }

    private void Update()
    {
        if (SystemTimeTextObj != null)
        {
            string time = "00:00";
            if (time12)
            {
                // The 12-hour form gives text such as 02:05 PM under an English culture; the
                // 24-hour form gives 14:05.
                time = string.Format("{0:hh:mm tt}", DateTime.Now);
            }
            else
            {
                time = string.Format("{0:HH:mm}", DateTime.Now);
            }

            SystemTimeTextObj.GetComponent<UILabel>().text = time;

        }

    }

    /// <summary>
    /// Only the two registered ids are acted on; any other id is ignored.
    /// </summary>
    public void HandleMessage(MsgID id, Bundle bundle)
    {
        switch (id)
        {
            case MsgID.MediaInfoReady:
                SetVideoInfo();
                break;
            case MsgID.BatteryStatusUpdate:
                UpdateBatteryStyle();
                break;
        }
    }

    private void SetVideoInfo()
    {
        // Reads the static name that PlayerMediaInfo.Set stored just before it sent the message.
        mVideoName.text = PlayerMediaInfo.MediaName;
    }

    void UpdateBatteryStyle()
    {

        // Statuses other than charging and not charging leave the icon as it was.
        switch (VelbebexData.currentBatteryStatus)
        {
            case BaseNativeInterfaces.BatteryStatus.BATTERY_STATUS_CHARGING:
                BatteryStatusIconObj.GetComponent<UISprite>().spriteName = "ic_player_stat_charging";
                break;
            case BaseNativeInterfaces.BatteryStatus.BATTERY_STATUS_NOT_CHARGING:
                // The 0–100 level divided by 10 puts levels 0–19 in low, 20–79 in medium and 80
                // and up in high; e.g. 45 gives 4, which is medium.
                int i = VelbebexData.currentBatteryLevel / 10;
                if (i == 0)
                {
                    BatteryStatusIconObj.GetComponent<UISprite>().spriteName = "ic_player_stat_battery_low";
                }
                else if (i < 2 && i > 0)
                {
                    BatteryStatusIconObj.GetComponent<UISprite>().spriteName = "ic_player_stat_battery_low";
                }
                else if (i > 1 && i < 8)
                {
                    BatteryStatusIconObj.GetComponent<UISprite>().spriteName = "ic_player_stat_battery_medium";
                }
                else
                {
                    BatteryStatusIconObj.GetComponent<UISprite>().spriteName = "ic_player_stat_battery_high";
                }
                break;
        }
    }
    IEnumerator UpdateTime()
    {
        while (true)
        
        {
            yield return new WaitForSeconds(1f);
        }
    }

	public void UpdateBatteryStatus()
    {
        int status = 0;
        float level = 0;
        status = SDKNative.DeviceAPI.GetBatteryState();
        level = SDKNative.DeviceAPI.GetBatteryLevel();
        // The raw int is cast straight to the enum, so the device's codes must match the
        // BatteryStatus values.
        VelbebexData.currentBatteryStatus = (BaseNativeInterfaces.BatteryStatus)status;
        // The device level is treated as a 0–1 fraction and scaled to a 0–100 integer; e.g. 0.57
        // gives 57.
        VelbebexData.currentBatteryLevel = (int)(level * 100);
    }
}
