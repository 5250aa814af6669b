/*
 * Singleton holding the state of the current search: the page being shown and the page count,
 * result lists, the keyword, whether a search ran or was by word, and the notice shown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Timers;
public class SearchData : SingleTon<SearchData> {

  
    private int currPage=1;
    public bool isSearched { get; set; }
    public bool isWordSearch { get; set; }
    public int currentPage
    {
        get          
        { return currPage; }

        set
        { currPage = value; }
    }
    public int maxPage { get; set; }
    public List<BaseModel> ScrollSearchList { get; set; }
    public List<Medium> Mediums { get; set; }
    public string keyWord { get; set; }   
    public bool isSearchHaveResult { get; set; }
    public string searchNotice { get; set; }
}
