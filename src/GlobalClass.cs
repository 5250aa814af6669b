/*
 * Holds one static flag, shared by all callers, telling whether a list animation is running.
 */
using UnityEngine;


public class GlobalClass {
	public static bool ListAnimationRunning = false;
}
