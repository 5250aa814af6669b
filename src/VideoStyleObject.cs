/*
 * Plain data holder for a position, style name, URL and id.
 */
using UnityEngine;
public class VideoStyleObject
{
    public Vector3 positon;
    public string styleName;
    public string url;
    public string id;
}
