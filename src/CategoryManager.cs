/*
 * Turns category ids into MovieCategoryModel entries by looking up child title lists in the shared
 * Constant.childTitleDic table. getChildCategorys builds one level of children, and
 * getCategorysAuto wraps that list with the parent's own id and name.
 */
using System.Collections.Generic;
using UnityEngine;

public class CategoryManager : MonoBehaviour
{
    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private MovieCategoryModel getCategorysAuto(string id,string name)
    {
        MovieCategoryModel movieCategoryModel = new MovieCategoryModel();
        movieCategoryModel.CategoryId = id;
        movieCategoryModel.CategoryString = name;
        Debug.Log("getCategorysAuto-> id= " + id + " name= " + name);
        movieCategoryModel.ChildCategoryList = getChildCategorys(id);
        
        return movieCategoryModel;
    }

    public List<MovieCategoryModel> getChildCategorys(string id)
    {
        Debug.Log("getChildCategorys-> id= " + id);
        List<MovieCategoryModel> childCategorys = new List<MovieCategoryModel>();

        // An unknown id is not an error: the method returns an empty list, so callers never get
        // null. Each child gets only an id and a name, and its own ChildCategoryList stays empty,
        // so the result is one level deep.
        if (Constant.childTitleDic.ContainsKey(id))//查找下级分类
        {
            Debug.Log("getCategorysAuto-> contains id= " + id);
            List<MovieTitleItem> movieItemList = Constant.childTitleDic[id];
            foreach (MovieTitleItem item in movieItemList)
            {
                MovieCategoryModel child = new MovieCategoryModel();
                child.CategoryId = item.Cid;
                child.CategoryString = item.Name;
                childCategorys.Add(child);
            }
        }

        return childCategorys;
    }
}
