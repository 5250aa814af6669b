/*
 * Pairs a cid with a name; the empty constructor leaves both null, and the other constructor takes
 * the name from its text argument.
 */
using UnityEngine;

public class MovieTitleItem  {

    private string cid;
    private string name;

    public MovieTitleItem()
    {
        cid = null;
        name = null;
    }
    public MovieTitleItem(string cid,string text)
    {
        this.cid = cid;
        this.name = text;
    }

    public string Cid
    {
        set
        { 
        
            cid = value;

        }
        get
        {
            return cid;
        }
    }

    public string Name
    {
        set
        {

            name = value;

        }
        get
        {

            return name;
        }
    }
}
