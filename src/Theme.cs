/*
 * Builds a theme from a JSON object by reading its id, title, comment, cover, publication date and
 * category flag as strings through JsonDataUtil.
 */
using LitJson;

public class Theme : BaseModel
{
	public Theme(JsonData jsonData)
	{
		Tid = JsonDataUtil.GetString(jsonData, "tid");
		Title = JsonDataUtil.GetString(jsonData, "title");
		Comment = JsonDataUtil.GetString(jsonData, "comment");
		Cover = JsonDataUtil.GetString(jsonData, "cover");
		PubDate = JsonDataUtil.GetString(jsonData, "pub_date");
		// The is_category value is kept as text and is not converted to a bool.
		IsCategory = JsonDataUtil.GetString(jsonData, "is_category");
	}

	public string Tid {
		get;
		set;
	}
	public string Title {
		get;
		set;
	}
	public string Comment {
		get;
		set;
	}
	public string Cover {
		get;
		set;
	}
	public string PubDate {
		get;
		set;
	}
	public string IsCategory {
		get;
		set;
	}
}
