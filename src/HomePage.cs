/*
 * Parses home page JSON into themes, one featured category with its media, and a category list,
 * reading each only when its key is present. ObtainListForMultiType then flattens the themes into
 * one mixed list.
 */
using System;
using System.Collections.Generic;

public class HomePage:BaseModel
{
	public HomePage()
	{

	}
	public HomePage(LitJson.JsonData jsonObject)
	{
		if (jsonObject.Keys.Contains("themes")) {
			this.ThemeList = JsonDataUtil.GetPOJOArray<Theme>(jsonObject,typeof(Theme), "themes", "theme");
		}
		if (jsonObject.Keys.Contains("featured")) {
			var featuredData = jsonObject ["featured"]["category"];
			// Activator calls the Category constructor that takes the featured category JSON; the
			// media list is filled afterwards.
			_Category = (Category)Activator.CreateInstance (typeof(Category), featuredData);

			var arr = featuredData ["media"];
			_Category.MediaList = JsonDataUtil.GetPOJOArray<Medium>(arr, typeof(Medium),"medium");
		}
		if (jsonObject.Keys.Contains ("categories")) {
			this.Categories = JsonDataUtil.GetPOJOArray<Category>(jsonObject ["categories"], typeof(Category),"category");

		}
	}
	public List<Theme> ThemeList {
		get;
		set;
	}
	public Category _Category {
		get;
		set;
	}
	public List<Category> Categories {
		get;
		set;
	}

	public List<Game> Games {
		get;
		set;
	}

	public List<System.Object> ObtainListForMultiType()
	{
		List<Object> list = new List<Object>();
		if (ThemeList != null) {
			// A marker Category with Cid "-1" heads the themes, so 3 themes give 4 items; with no
			// themes the list is empty.
			Category tmp = new Category ();
			tmp.Cid = "-1";
			list.Add (tmp);
			list.AddRange(ThemeList.ToArray());
		}

		return list;
	}
}
