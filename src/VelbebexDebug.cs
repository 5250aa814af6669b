/*
 * Static logging wrappers that pass messages to UnityEngine.Debug with a fixed prefix, but only
 * while EnableLog is true. The overloads without a context pass null.
 */
using System;
using UnityEngine;

public class VelbebexDebug : MonoBehaviour
{
	/// <summary>
	/// False until some code sets it, so all three log levels stay silent by default.
	/// </summary>
	public static bool EnableLog;

	public void Awake()
	{
	}

	public static void Log(object message)
	{
		VelbebexDebug.Log(message, null);
	}

	public static void Log(object message, UnityEngine.Object context)
	{
		if (VelbebexDebug.EnableLog)
		{
			UnityEngine.Debug.Log("Velbebex_Wing   " + message, context);
		}
	}

	public static void LogError(object message)
	{
		VelbebexDebug.LogError(message, null);
	}

	public static void LogError(object message, UnityEngine.Object context)
	{
		if (VelbebexDebug.EnableLog)
		{
			UnityEngine.Debug.LogError("Velbebex_Wing   " + message, context);
		}
	}

	public static void LogWarning(object message)
	{
		VelbebexDebug.LogWarning(message, null);
	}

	public static void LogWarning(object message, UnityEngine.Object context)
	{
		if (VelbebexDebug.EnableLog)
		{
			UnityEngine.Debug.LogWarning("Velbebex_Wing" + message, context);
		}
	}
}
