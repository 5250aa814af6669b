/*
 * Gives static access to a shared native bridge: while callNativeObject is null, a call creates an
 * AndroidNativeInterfaces on Android or a BaseNativeInterfaces elsewhere and stores it. Each
 * CallObjectMethod forwards to that instance. The non-generic overload logs when the bridge
 * returns false. The generic ones ignore the bridge's result, so their true return only means a
 * bridge existed.
 */
using System;
using UnityEngine;

public class PicoUnityActivity
{
	public static BaseNativeInterfaces callNativeObject = null;

	public PicoUnityActivity ()
	{
	}

	private static bool CurrentNativeObject ()
	{
		VelbebexDebug.Log("[dawn]+AndroidNativeInterfaces");
		if (Application.platform == RuntimePlatform.Android) {
			callNativeObject = new AndroidNativeInterfaces ();
			return true;
		}
		callNativeObject = new BaseNativeInterfaces ();
		return true;
	}

	public static bool CallObjectMethod (string name, params object [] args)
	{
		try {
			if (callNativeObject == null && !CurrentNativeObject ()) {
				VelbebexDebug.LogError("PicoUnityActivity.cs 定义平台接口出错");
				return false;
			}
			if (!callNativeObject.CallObjectMethod (name, args)) {
				VelbebexDebug.LogError("PicoUnityActivity.cs  调用方法有误");
			}
			return true;
		} catch (Exception) {
			throw;
		}
	}

	public static bool CallObjectMethod<T> (ref T result, string name)
	{
		try {
			if (callNativeObject == null && !CurrentNativeObject ()) {
				return false;
			}
			callNativeObject.CallObjectMethod<T> (ref result, name);
			return true;
		} catch (Exception) {
			throw;
		}
	}

	public static bool CallObjectMethod<T> (ref T result, string name, params object [] args)
	{
		try {
			if (callNativeObject == null && !CurrentNativeObject ()) {
				return false;
			}
			callNativeObject.CallObjectMethod<T> (ref result, name, args);
			return true;
		} catch (Exception) {
			throw;
		}
	}
}
