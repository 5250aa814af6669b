/*
 * Names the key values that InputMono treats as commands rather than text. isSpecialString checks
 * membership in specialString, which holds every name except space, so a Space key falls through
 * to text insertion. Matching is exact and case-sensitive: "shift" is not special.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialCodeValue  {

    public static string shift = "Shift";
    public static string Backspace = "Backspace";
    public static string Enter = "Enter";
    public static string language = "Language";
    public static string symbol = "Sym";
    public static string voice = "Voice";
    public static string space = "Space";

    /// <summary>
    /// The list copies the field values when the class initializes; reassigning a static field
    /// later does not change it.
    /// </summary>
    public static List<string> specialString = new List<string>()
    {
        shift,
        Backspace,
        Enter,
        language,
        symbol,
       voice
    };

    public static bool isSpecialString(string str)
    {
        bool flag = false;

        flag = specialString.Contains(str);

        return flag;
    }

}
