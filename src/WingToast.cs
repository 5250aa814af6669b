/*
 * Plain data holder whose constructor copies a toast's text, game object, display time, position,
 * scale and box position into public fields.
 */
using UnityEngine;

/// <summary>
/// Toast队列
/// </summary>
public class WingToast
{
    public string _value;
    public GameObject _Go;
    public Vector3 _pos;
    public float _scale;
    public float _time;
    public Vector3 _boxPos;

    public WingToast(string value, GameObject Go, float time,Vector3 pos,float scale,Vector3 boxPos)
    {
        _value = value;
        _Go = Go;
        _time = time;
        _pos = pos;
        _scale = scale;
        _boxPos = boxPos;
    }
}
