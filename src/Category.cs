using System.Text;
using System.Collections.Generic;
using System;
using LitJson;



public class Category: BaseModel
{

    public Category()
    {
    }

    public Category(string cid, string pid, string name, ArrangementType arrangement, List<Category> subList)
    {
        Cid = cid;
        Pid = pid;
        Name = name;
        Arrangement = arrangement;
        SubList = subList;
    }

    /// <summary>
    /// 通过JsonData完成初始化
    /// </summary>
    /// <param name="jsonData">Json data.
    /// @see video/schema/getBaseCategory.json
    /// @see video/schema/getAllCategory.json
    /// @see video/schema/getCategories12.json</param>
    public Category(JsonData jsonData)
    {
        Cid = JsonDataUtil.GetString(jsonData, "cid");
        Name = JsonDataUtil.GetString(jsonData, "name");
        Pid = JsonDataUtil.GetString(jsonData, "pid");
        // The cast accepts any integer, so an unknown number becomes an unnamed ArrangementType
        // value.
        Arrangement = (ArrangementType) JsonDataUtil.GetInt(jsonData, "arrangement");
        if (jsonData.Keys.Contains("sub_list"))
        {
           SubList = JsonDataUtil.GetPOJOArray<Category>(jsonData, typeof(Category), "sub_list");
            if (SubList != null)
            {
                // Runs after the children are parsed, so each child's own arrangement is
                // overwritten by the parent's. Only direct children are reassigned here.
                foreach (Category category in SubList)
                {   // 继承父类的排列方式
                    category.Arrangement = Arrangement;
                }
            }
        }
        if (jsonData.Keys.Contains("media_list"))
        {
            MediaList = JsonDataUtil.GetPOJOArray<Medium>(jsonData, typeof(Medium), "media_list", "medium");
        }
    }

    /// <summary>
    /// Gets or sets the cid.
    /// </summary>
    /// <value>The cid.</value>
    public string Cid { get; set; }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the pid.
    /// </summary>
    /// <value>The pid.</value>
    public string Pid { get; set; }

    /// <summary>
    /// Gets or sets the arrangement: 排列方式 (1:横排， 2:竖排)
    /// </summary>
    /// <value>The arrangement.</value>
    public ArrangementType Arrangement { get; set; }

    /// <summary>
    /// Gets or sets the sub list.
    /// </summary>
    /// <value>The sub list.</value>
    public List<Category> SubList { get; set; }

    /// <summary>
    /// Gets or sets the media list.
    /// </summary>
    /// <value>The media list.</value>
    public List<Medium> MediaList { get; set; }

	/// <summary>
	/// Json2s the category.
	/// </summary>
	/// <returns>The category.</returns>
	/// <param name="jsonData">Json data.</param>
	public static Category Json2Category(JsonData jsonData) {
		return new Category () {
			Cid = JsonDataUtil.GetString (jsonData, "cid"),
			Name = JsonDataUtil.GetString (jsonData, "name"),
			Pid = JsonDataUtil.GetString (jsonData, "pid"),
			Arrangement = (ArrangementType)JsonDataUtil.GetInt (jsonData, "arrangement"),
		};
	}
}
