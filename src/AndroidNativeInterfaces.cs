/*
 * Forwards native method calls by name to a Java object taken from the SDK's current device when
 * an instance is built on Android. Each CallObjectMethod override checks the platform first, then
 * that the Java object was obtained, and only then makes the call. It returns true on success and
 * false when a check fails or the call raises AndroidJavaException. The generic overloads also
 * store the Java return value into result.
 */
using System;
using UnityEngine;

public class AndroidNativeInterfaces : BaseNativeInterfaces
{
	private AndroidJavaObject picoUnityAcvity  = null;

	public AndroidNativeInterfaces () 
	{
        if (Application.platform == RuntimePlatform.Android)
        {
			VelbebexDebug.Log("[dawn] init AndroidNative Interfaces ");
			if(picoUnityAcvity == null){
				// The Java object is read once at construction and reused by every later call.
				picoUnityAcvity = (DralaVikManager.SDK.currentDevice as DralaVikAndroidDevice).activity ;
				VelbebexDebug.Log("[dawn] init AndroidNative Interfaces success");
			}
    	}
	}

	public override bool CallObjectMethod (string name, params object [] args)
	{
		if (Application.platform != RuntimePlatform.Android) {
			return false;
		}

		if (picoUnityAcvity == null) {
			VelbebexDebug.LogWarning("Object is null when calling method "+name);
			return false;
		}

		try {
			VelbebexDebug.Log ("[dawn] AndroidNative callobjectMethod_pico:   " + name);
			picoUnityAcvity.Call (name, args);
			VelbebexDebug.Log ("[dawn] AndroidNative callobjectMethod_pico:   " + name + "   success");
			return true;
		} catch (AndroidJavaException e) {
			VelbebexDebug.LogError ("[dawn] Exception calling method " + name + ": " + e + "   failure");
			return false;
		}
	}

	public override bool CallObjectMethod<T> (ref T result, string name)
	{
		if (Application.platform != RuntimePlatform.Android) {
			return false;
		}

		if (picoUnityAcvity == null) {
			VelbebexDebug.LogWarning("Object is null when calling method "+name);
			return false;
		}

		try {
			VelbebexDebug.Log("[dawn] AndroidNative callobjectMethod_pico:   "+name);
			// result is assigned only when the call succeeds; on any false return it keeps the
			// value the caller passed in.
			result = picoUnityAcvity.Call<T>(name);
			VelbebexDebug.Log("[dawn] AndroidNative callobjectMethod_pico:   "+name+"   success");
			return true;
		} catch(AndroidJavaException e) {
			VelbebexDebug.LogError("[dawn] Exception calling method "+name+": "+e+"   failure");
			return false;
		}
	}

	public override bool CallObjectMethod<T> (ref T result, string name, params object [] args)
	{
		if (Application.platform != RuntimePlatform.Android) {
			return false;
		}

		if (picoUnityAcvity == null) {
			VelbebexDebug.LogError("Object is null when calling method "+name);
			return false;
		}

		try {
			VelbebexDebug.Log("[dawn] AndroidNative callobjectMethod_pico:   "+name);
			result = picoUnityAcvity.Call<T>(name,args);
			VelbebexDebug.Log("[dawn] AndroidNative callobjectMethod_pico:   "+name+"   success");

			return true;
		} catch(AndroidJavaException e) {
			VelbebexDebug.LogError("[dawn] Exception calling method "+name+": "+e+"   failure");
			return false;
		}
	}
}
