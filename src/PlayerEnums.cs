// 排列方式
public enum ArrangementType
{
    /// <summary>
    /// Values take implicit ordinals from 0 in declaration order, so reordering changes the integer
    /// any stored or cast value maps to.
    /// </summary>
    PVR_ARRANGEMENT_HORIZONTAL, // 水平
    PVR_ARRANGEMENT_VERTICAL // 垂直
};

// 解码方式
public enum CodecType
{
    PVR_CODEC_AUTO, // 自动
    PVR_CODEC_MEDIA, // 硬解
    PVR_CODEC_SOFT // 软解
};

// 下载状态
public enum DownloadStatus
{
    PVR_DOWNLOAD_WAIT, // 等待
    PVR_DOWNLOAD_RUN, // 下载中
    PVR_DOWNLOAD_USER_PAUSE, // 用户暂停
    PVR_DOWNLOAD_NETWORK_PAUSE, // 网络暂停
    PVR_DOWNLOAD_COMPLETED, // 完成
    PVR_DOWNLOAD_STOP, // 停止
    /// <summary>
    /// Its ordinal, 6, equals the number of states declared before it.
    /// </summary>
    PVP_DOWNLOAD_COUNT
};

// 游戏角标类型
public enum GameLogoType
{
    /// <summary>
    /// With no explicit values, NULL is 0 and HOT is 8; the order differs from LogoType, where HOT
    /// is 5.
    /// </summary>
    PVR_GAME_LOGO_NULL,
    PVR_GAME_LOGO_ACTIVITY,
    PVR_GAME_LOGO_PLAN,
    PVR_GAME_LOGO_SPECIAL,
    PVR_GAME_LOGO_EXTEND,
    PVR_GAME_LOGO_VIP,
    PVR_GAME_LOGO_FEE,
    PVR_GAME_LOGO_NEW,
    PVR_GAME_LOGO_HOT
};

// 游戏类型
public enum GameType
{
    PVR_GAME_TYPE_NULL,
    PVR_GAME_TYPE_RPG,
    PVR_GAME_TYPE_FLIGHT,
    PVR_GAME_TYPE_SCENE,
    PVR_GAME_TYPE_ACTION,
    PVR_GAME_TYPE_SPORTS,
    PVR_GAME_TYPE_PUZZLE
};
