/*
 * Holds a battery status and an integer level, which StatusManager sets from Android and reads to
 * choose the battery icon.
 */
using UnityEngine;

public class Battery  {
	
	private BatteryStatus status;
    private int level;
	public Battery ()
	{
	}
	
	public  BatteryStatus Status{ set { status = value; } get { return status; } }
	public  int Level{ set { level = value; } get { return level; } }
}
