/*
 * Plain data holder for one list entry; parseData fills ID, Name and URL from the "itemid",
 * "title" and "mp4url" fields.
 */
using UnityEngine;

public class DetailListItemMode
{

    private string id;
    private string name;
    /// <summary>
    /// DetailPoster passes this, with ID and Name, to a native call that resolves the play address.
    /// </summary>
    private string url;


    public DetailListItemMode()
    {
    }

    public string ID
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public string URL
    {
        get
        {
            return url;
        }
        set
        {
            url = value;
        }
    }

}
