using System;

#region MediaData
/*
 * 影片相关数据结构
 * */

// 影片类型
public enum MediaType
{
    /// <summary>
    /// The order sets the underlying values, so inserting a member shifts every later value.
    /// </summary>
    PVR_MEDIA_FILM, // 影片
    PVR_MEDIA_TV, // 电视剧
    PVR_MEDIA_ART, // 综艺
    PVR_MEDIA_3D, // 3d影片
    PVR_MEDIA_PAY, // 付费影片
    PVR_MEDIA_CARTOON, // 动画片
    PVR_MEDIA_OTHER, // 其他
    PVR_MEDIA_DOC, // 纪录片
    PVR_MEDIA_DIS, // 迪士尼
    PVR_MEDIA_SHORT // 微电影
};

//角标类型
public enum LogoType
{
    PVR_LOGO_NULL, // 空
    PVR_LOGO_ACTIVITY, // 活动
    PVR_LOGO_FEE, // 收费
    PVR_LOGO_NEW, // 新
    PVR_LOGO_PLAN, // 特色
    PVR_LOGO_HOT, // 热门,
    PVR_LOGO_SPECIAL, // 专题
    PVR_LOGO_EXTEND,
    PVR_LOGO_VIP, // VIP专享
};

//影片来源
public enum MovieProvider
{
    /// <summary>
    /// Unknown is -1, so the values that follow start at 0.
    /// </summary>
    PVR_PROVIDER_UNKNOWN = -1, // 未知
    PVR_PROVIDER_VELBEBEX, // PICO本地媒体库
    PVR_PROVIDER_ZENVIDEX, // 合作方接入媒体库
    PVR_PROVIDER_LOCAL, // 本地媒体
    PVR_PROVIDER_THIRD, // 第三方接入媒体库
    PVR_PROVIDER_SEAGULL
};

/// <summary>
/// The result text "0" or "200" means success; any other value is a failure.
/// </summary>
[Serializable]
public class RequestResult
{
    /// <summary>
    /// 0,200 为成功，其他失败
    /// </summary>
    public string result;

    /// <summary>
    /// 成功或失败的提示信息
    /// </summary>
    public string message;

    /// <summary>
    /// 转换后数据
    /// </summary>
    public object data;

    /// <summary>
    /// 更多
    /// </summary>
    public string more;
}
#endregion
