/*
 * Pops up a headset volume indicator when keypad 6 is pressed and fades it out a little over two
 * seconds later. On each press it reads the volume through PicoUnityActivity's getLarkVolume and
 * moves the dot to one of seven horizontal slots held in pos.
 */
using UnityEngine;

public class CommonLarkHeadSet : MonoBehaviour {

  

	// Use this for initialization
    public GameObject LarkHeadSetPic;
    public GameObject dot;
    float[] pos = new float[7];
    /// <summary>
    /// -1 means no fade-out is pending; otherwise this holds the Time.time of the last keypad 6
    /// press.
    /// </summary>
    private float downTime = -1f;
	void Start () {
        pos[0] = -25f;
        pos[1] = -16f;
        pos[2] = -8f;
        pos[3] = 0f;
        pos[4] = 8f;
        pos[5] = 16f;
        pos[6] = 24f;
       
	}
	
	// Update is called once per frame
	void Update () {
        // The timeout check runs before the key check. A press in the same frame starts its
        // fade-in after the fade-out and sets a new downTime, so the popup stays up.
        if (downTime!=-1f && Time.time - downTime > 2f) {
            downTime = -1f;
            TweenAlpha.Begin(LarkHeadSetPic, 0.3f, 0f);
        }
        if (Input.GetKeyDown (KeyCode.Keypad6)) {
            TweenAlpha.Begin(LarkHeadSetPic, 0.3f, 1f);
            setVolume();
            downTime = Time.time;
        }
    }

    private void setVolume() {
        int volume = 0;
        int nPos = 3;
		PicoUnityActivity.CallObjectMethod<int>(ref volume, "getLarkVolume");
       // Buckets the volume into seven slots. For example, volume 8 gives nPos 3 and x = 0, and
       // volume 14 gives nPos 6 and x = 24. Any value outside 0 to 15 falls back to the middle
       // slot.
       switch(volume){
            case 0:
            case 1:
                nPos = 0;
                break;
            case 2:
            case 3:
                nPos = 1;
                break;
            case 4:
            case 5:
            case 6:
                nPos = 2;
                break;
             case 7:
             case 8:
             case 9:
                nPos = 3;
                break;
            case 10:
            case 11:
                nPos = 4;
                break;
            case 12:
            case 13:
                nPos = 5;
                break;
            case 14:
            case 15:
                nPos = 6;
                break;
            default:
                nPos = 3;
                break;
        }
    
        dot.transform.localPosition = new Vector3(pos[nPos], 16f, 70f);
    }
}
