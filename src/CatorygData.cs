using UnityEngine;
/// <summary>
/// One menu entry: its JSON key, display text, and routing and placement ids.
/// </summary>
public class CatorygData {

    public string key;    // Json key. i.e.{oxox: []}
    public string content;    // display name.
    public int message;           // router msg.
    public int Left_index;        // main category.
    public int Sub_index;         // side category.
}
