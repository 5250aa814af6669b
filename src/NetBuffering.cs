/*
 * Reads the network speed stored in VelbebexData once a second and writes it to a label as a
 * formatted size per second. A coroutine started in Start drives the loop, and StopUpdateNetSpeed
 * ends it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the network speed once per second from the value held in VelbebexData.
/// </summary>
public class NetBuffering : MonoBehaviour
{
    [SerializeField]
    private UILabel mNetSpeed;
    private long _current_speed = 0;
    private long current_speed;
    private Coroutine mUpdateRoutine;

    public void StartUpdateNetSpeed()
    {
        // Resets the baseline so the first tick after a start shows 0KB/S.
        _current_speed = 0;
        mUpdateRoutine = StartCoroutine(UpdateNetSpeed());
    }

    public void StopUpdateNetSpeed()
    {
        if (mUpdateRoutine != null)
        {
            StopCoroutine(mUpdateRoutine);
            mUpdateRoutine = null;
        }
    }

    private IEnumerator UpdateNetSpeed()
    {
        while (true)
        {
            current_speed = GetNetSpeed();
            // While the baseline is 0 (just started, or every reading so far was 0), the label
            // reads 0KB/S and the reading becomes the baseline. A negative baseline matches
            // neither branch, so the label stops changing.
            if (_current_speed == 0)
            {
                _current_speed = current_speed;
                mNetSpeed.text = "0KB/S";
            }
            else if (_current_speed > 0)
            {
                mNetSpeed.text = CommonTools.FormatFileSize(current_speed) + "/S";
                _current_speed = current_speed;

                VelbebexDebug.Log("[jdoe] GetNetSpeed " + current_speed);
            }
            
            yield return new WaitForSeconds(1f);
        }
    }

    private long GetNetSpeed()
    {
        return VelbebexData.NetWorkSpeed;
    }


    
    void Start()
    {
        StartUpdateNetSpeed();
    }
    private void Destroy()
    {
        StopUpdateNetSpeed();
    }
}
