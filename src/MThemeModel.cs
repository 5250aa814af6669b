using UnityEngine;

/// <summary>
/// Theme record; the THEME_* constants at the end are the JSON keys for these fields.
/// </summary>
public class MThemeModel
{

    /// <summary>
    /// 专题ID
    /// </summary>
    private string themeModelID;
    /// <summary>
    /// 专题标题
    /// </summary>
    private string themeModelTitle;
    /// <summary>
    /// 专题描述
    /// </summary>
    private string themeModelComment;
    /// <summary>
    /// 专题封面
    /// </summary>
    private string themeModelCover;
    /// <summary>
    /// 0—非分类
    /// 1—为分类
    /// </summary>
    private string themeModeIsCategory;
    /// <summary>
    /// 创建的时间（年-月-日）
    /// </summary>
    private string themeModelPubDate;

    /// <summary>
    /// 专题ID
    /// </summary>
    public string ThemeModelID
    {
        get { return themeModelID; }
        set { this.themeModelID = value; }
    }

    /// <summary>
    /// 专题标题
    /// </summary>
    public string ThemeModelTitle
    {
        get { return themeModelTitle; }
        set { this.themeModelTitle = value; }
    }
    /// <summary>
    /// 专题描述
    /// </summary>
    public string ThemeModelComment
    {
        get { return themeModelComment; }
        set { this.themeModelComment = value; }
    }

    /// <summary>
    /// 专题封面
    /// </summary>
    public string ThemeModelCover
    {
        get { return themeModelCover; }
        set { this.themeModelCover = value; }
    }
    /// <summary>
    /// 0—非分类
    /// 1—为分类
    /// </summary>
    public string ThemeModeIsCategory
    {
        get { return themeModeIsCategory; }
        set { this.themeModeIsCategory = value; }
    }
    /// <summary>
    /// 创建的时间（年-月-日）
    /// </summary>
    public string ThemeModelPubDate
    {
        get { return themeModelPubDate; }
        set { this.themeModelPubDate = value; }
    }

    /// <summary>
    /// Keys are lower case with underscores and must match the server names exactly.
    /// </summary>
    public const string THEME_ID = "tid";
    public const string THEME_TITLE = "title";
    public const string THEME_COVER = "cover";                     
    public const string THEME_COMMENT = "comment";
    public const string THEME_ISCATEGORY = "is_category";
    public const string THEME_PUBDATE = "pub_date";
}
