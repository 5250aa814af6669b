/*
 * Plain data holder for a category: display text, an id, and a list of child categories. The list
 * starts empty rather than null, so callers can iterate it without a check.
 */
using System.Collections.Generic;

public class MovieCategoryModel
{
    private string categoryString;
    private string categoryId;
    private List<MovieCategoryModel> childCategoryList = new List<MovieCategoryModel>();

    public string CategoryString
    {
        get { return categoryString; }
        set { categoryString = value; }
    }

    public string CategoryId
    {
        get { return categoryId; }
        set { categoryId = value; }
    }

    public List<MovieCategoryModel> ChildCategoryList
    {
        get { return childCategoryList; }
        set { childCategoryList = value; }
    }
}
