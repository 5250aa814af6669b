/// <summary>
/// Eleven static int codes numbered 0 to 10, one per category such as local, cache, favorite and
/// history; none are readonly.
/// </summary>
public class MainCategory
{
    public static int SELECTED = 0;
    public static int SPECIAL = 1;
    public static int C_3D = 2;
    public static int C_360 = 3;
    public static int C_2D = 4;
    public static int C_Brand = 5;
    public static int LOCAL = 6;
    public static int CACHE = 7;
    public static int FAVORITE = 8;
    public static int HISTORY = 9;
    public static int USER_CENTER = 10;
}
