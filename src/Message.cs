/*
 * Holds a message count; StatusManager shows the message icon only when the count is above zero.
 */
using UnityEngine;

public class Message {

	
	private int count;
	public Message ()
	{
	}
	
	public int Count{ set { count = value; } get { return count; } }
}
