/*
 * Holds a brightness level in a public field that stays at -1 until something assigns it.
 */
using UnityEngine;

public class Brightness {

	public int Level = -1;
	public Brightness ()
	{
	}
	
}
