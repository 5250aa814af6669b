/*
 * Static fields that scripts share without an instance. The Android wrapper classes write Wi-Fi,
 * battery, Bluetooth, brightness and time values here, and readers see the last value written.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Data : MonoBehaviour
{
    public static List<Module> allModeule=new List<Module>();
	public static Wifi wifi = new Wifi ();
    public static Battery battery = new Battery();
	public static Bluetooth bluetooth =new Bluetooth ();
    public static Brightness brightness = new Brightness();
    public static Message message = new Message();

    public static String time = String.Empty;
	public static bool isReceiveInfo =true; //接收Android传来的信息://电池、wifi、蓝牙等状态信息


}
