/*
 * Holds one page of Medium items together with that page's index number.
 */
using System.Collections.Generic;


public class PageModel
{
    private int pageIndex;

    public PageModel()
    {
    }

    public int PageIndex
    {
        get { return pageIndex; }
        set { pageIndex = value; }
    }

    public List<Medium> Mediums { get; set; }
}
