/*
 * Holds a wifi connection status and signal level. StatusManager uses the level to build the
 * icon's texture path while connected.
 */
using UnityEngine;

public class Wifi {


	private WifiConnectionStatus status;
    private int  level ;
	public Wifi ()
	{
	}
	
	public WifiConnectionStatus Status{ set { status = value; } get { return status; } }

    public int Level { set { level = value; } get { return level; } }
}
