/*
 * Static helpers for persistence and conversion: a text format for integer grids with a matching
 * parser, an MD5 hex digest, booleans stored in PlayerPrefs as the strings true and false,
 * Unix-second conversions, a reachability check and JSON decoding into a dictionary. The methods
 * share no state apart from the three string constants used by LoadBool and SetBool.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

// ------------------------------------------------------
// cUtils
// ------------------------------------------------------
public static class cUtils
{
    /// <summary>
    /// Text forms used for stored booleans; kStringNotFound is the default passed to PlayerPrefs so
    /// a missing key can be told apart.
    /// </summary>
    private static string kStringTrue = "true";
    private static string kStringFalse = "false";
    private static string kStringNotFound = string.Empty;

    // ------------------------------------------------------
    // Array2DToString
    // ------------------------------------------------------
    public static string Array2DToString(int[,] myArray)
    {
        // Reads a fixed 60 rows by 2 columns and writes nested brackets, trimming each trailing
        // comma; e.g. rows {1,2},{3,4},... give "[[1,2],[3,4],...]".
        string arrayString = "[";
        int rows = 60; int cols = 2;
        for (int i = 0; i < rows; i++)
        {
            arrayString += "[";
            for (int j = 0; j < cols; j++)
            {
                arrayString += myArray[i, j] + ",";
            }
            arrayString = arrayString.TrimEnd(',');
            arrayString += "],";
        }
        arrayString = arrayString.TrimEnd(',');
        arrayString += "]";
        return arrayString;
    }

    // ------------------------------------------------------
    // Md5Sum
    // ------------------------------------------------------
    public static string Md5Sum(string strToEncrypt)
    {
        // Each of the 16 hash bytes becomes two lowercase hex digits, e.g. byte 10 becomes "0a",
        // giving a 32-character string.
        UTF8Encoding ue = new UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);
        string hashString = string.Empty;
        for (int i = 0; i < hashBytes.Length; i++)
        {
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }
        return hashString.PadLeft(32, '0');
    }

    // ------------------------------------------------------
    // StringTo2DIntArray
    // ------------------------------------------------------
    public static int[,] StringTo2DIntArray(string str, int rows, int cols)
    {
        // Parses the format written by Array2DToString: the outer brackets are collapsed so each
        // '[' starts a new row x and resets the column y to 0.
        int[,] newArray = new int[rows, cols];
        str = str.Replace("[[", "[");
        str = str.Replace("]]", "]");

        int x = -1;
        int y = 0;
        // Commas alternate: the one after a row's first value advances to column 1 and sets
        // safeComma, the next one between rows is skipped. Trace "[[1,2],[3,4]]": 1 goes to [0,0],
        // 2 to [0,1], 3 to [1,0] and 4 to [1,1].
        bool safeComma = false;

        for (int i = 0; i < str.Length; i++)
        {
            if (str[i].ToString().Equals("["))
            {
                x++;
                y = 0;
                continue;
            }
            if (str[i].ToString().Equals(","))
            {
                // Ignore safe commas
                if (safeComma)
                {
                    safeComma = false;
                    continue;
                }
                y++;
                safeComma = true;
                continue;
            }

            if (str[i].ToString().Equals("]"))
            {
                continue;
            }
            // Gathers the remaining characters of a multi-digit or negative number up to the next
            // ']' or ','; e.g. "-12" is read whole before Convert.ToInt32.
            string newStr = str[i].ToString();
            while (true)
            {
                if (str[i + 1].ToString().Equals("]") || str[i + 1].ToString().Equals(","))
                {
                    break;
                }
                i++;
                newStr += str[i];
            }

            newArray[x, y] = Convert.ToInt32(newStr);
        }
        return newArray;
    }

    // ------------------------------------------------------
    // LoadBool
    // ------------------------------------------------------
    public static bool LoadBool(string key)
    {
        // A missing key yields the not-found default and so false; any stored text other than
        // exactly "true" is also false.
        string strVal = UnityEngine.PlayerPrefs.GetString(key, kStringNotFound);
        if (strVal.Equals(kStringNotFound))
        {
            return false;
        }
        if (strVal.Equals(kStringTrue))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    // ------------------------------------------------------
    // SetBool
    // ------------------------------------------------------
    public static void SetBool(string key, bool val)
    {
        // Stored as text rather than as an int, matching the string LoadBool compares against.
        string strVal = kStringFalse;
        if (val)
        {
            strVal = kStringTrue;
        }
        UnityEngine.PlayerPrefs.SetString(key, strVal);
    }

    // ------------------------------------------------------
    // ConvertFromTimeToUnix
    // ------------------------------------------------------
    public static int ConvertFromTimeToUnix(DateTime date)
    {
        // The date is moved to UTC first, and Math.Floor drops any fraction; e.g. 90.7 seconds
        // past the epoch gives 90.
        DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        TimeSpan diff = date.ToUniversalTime() - start;
        return (int)Math.Floor(diff.TotalSeconds);
    }

    // ------------------------------------------------------
    // ConvertFromUnixToTime
    // ------------------------------------------------------
    public static DateTime ConvertFromUnixToTime(int unixTime)
    {
        // Widens to long and defers to the long overload.
        return ConvertFromUnixToTime(Convert.ToInt64(unixTime));
    }

    // ------------------------------------------------------
    // ConvertFromUnixToTime
    // ------------------------------------------------------
    public static DateTime ConvertFromUnixToTime(long unixTime)
    {
        // The result has UTC kind; e.g. 86400 gives exactly one day past the epoch.
        DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        return origin.AddSeconds(unixTime);
    }

    // ------------------------------------------------------
    // IsNetWorkAvailable
    // ------------------------------------------------------
    public static bool IsNetWorkAvailable()
    {
        // Both carrier-data and local-network reachability count as available; this reports
        // reachability only, not whether a server answers.
        return UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.NotReachable;
    }

    // ------------------------------------------------------
    // GetResponseDict
    // ------------------------------------------------------
    public static Dictionary<string, object> GetResponseDict(string serverResponse)
    {
        // Parsing is delegated to JSONPlatformHelper with a string-to-object dictionary as the
        // target type.
        return JSONPlatformHelper.Deserialize<Dictionary<string, object>>(serverResponse);
    }
}
