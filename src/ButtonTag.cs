/*
 * Attaches a state number to a menu button; StateManager reads BtnTag when the button is clicked
 * and casts it to an int state.
 */
using UnityEngine;

public class ButtonTag : MonoBehaviour {

	public VIDEO_STATE BtnTag;

	public enum VIDEO_STATE {
		VIDEO_HOME 			= 100,
		VIDEO_LOCAL	      	= 101,
		VIDEO_360			= 102,
		VIDEO_RECOMMAND   	= 103,
		VIDEO_COMMON  		= 104,
		VIDEO_MINE			= 105,
		VIDEO_DETAIL_PAGE	= 106,
		VIDEO_MORE_VIDEO	= 107,
		VIDEO_SEARCH		= 108
	} 
}
