/// <summary>
/// Holds fixed platform flags and a lookup from small integers to Chinese numeral characters. The
/// flags are constants rather than runtime checks: IsAndroid always returns true and the other
/// three always return false, so any branch on them always takes the same path.
/// </summary>
public static class MyUtils
{

    public static bool IsAndroid
    {
        get
        {
            return true;
        }
    }
    public static bool IsEditor
    {
        get
        {
            return false;
        }
    }
    public static bool IsiOS
    {
        get
        {
            return false;
        }
    }
    public static bool IsStandaloneWindows
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Maps 0 through 10 to the matching formal Chinese numeral character. Any other value,
    /// including negatives and 11 or more, falls through the switch and returns the empty string: 3
    /// gives 叁, and 12 gives an empty string.
    /// </summary>
    public static string getChineseNumberical(int i)
    {
        string str = "";
        switch (i)
        {
            case 0:
                str = "零";
                break;
            case 1:
                str = "壹";
                break;
            case 2:
                str = "贰";
                break;
            case 3:
                str = "叁";
                break;
            case 4:
                str = "肆";
                break;
            case 5:
                str = "伍";
                break;
            case 6:
                str = "陆";
                break;
            case 7:
                str = "柒";
                break;
            case 8:
                str = "捌";
                break;
            case 9:
                str = "玖";
                break;
            case 10:
                str = "拾";
                break;
        }
        return str;
    }
}
