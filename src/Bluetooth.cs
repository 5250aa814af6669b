/*
 * Holds a bluetooth status that starts as STATE_OFF, so the status bar hides the icon until
 * another status is set.
 */
using UnityEngine;

public class Bluetooth {

	private BluetoothStatus status=BluetoothStatus.STATE_OFF;
	public Bluetooth ()
	{
	}
	
	public BluetoothStatus Status{ set { status = value; } get { return status; } }
}
