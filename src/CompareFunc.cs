/*
 * Compares version files by the timestamp they carry. Each text is decrypted with DataProtect,
 * split into a time part and an MD5 part, and the two time parts are parsed into dates and
 * subtracted.
 */
using System;
using UnityEngine;
using System.IO;
using System.Security.Cryptography;


public class CompareFunc
{
    public CompareFunc()
    { }

    /// <summary>
    /// The result depends only on strA: it is true when that file does not exist and false
    /// otherwise.
    /// </summary>
    public static bool CommonCompare(string strA , string strB)
    {
        bool bFileExist = File.Exists(strA);
        if (bFileExist == false)
            return true;
        return false;
    }

    //=============MD5比较入口
    public static bool MD5Compare(string strPathA, string strPathB)
    {
        // A missing file is logged and gives false, the same result as file A being older than
        // file B.
        if (!File.Exists(strPathA))
        {
            Debug.LogError("MD5Compare Error, File not Exist: " + strPathA);
            return false;
        }
        if( !File.Exists(strPathB))
        {
            Debug.LogError("MD5Compare Error, File not Exist: " + strPathB);
            return false;
        }
        string strAll = File.ReadAllText(strPathA);
        string str = File.ReadAllText(strPathB);

        bool bRet = ComparetMD5FileUpdate(strAll, str);
        return bRet;
    }
    public static bool ComparetMD5FileUpdate(string strA, string strB)
    {
        string strContentA = GetData(DataProtect.DecryptTextStr(strA));
        string strContentB = GetData(DataProtect.DecryptTextStr(strB));

        DateTime dateA =  UnityUtil.SafeDateParse(strContentA); 
        DateTime dateB = UnityUtil.SafeDateParse(strContentB);

        if(DebugSwitch.UpLog)
            Debug.Log(dateA +"/" +dateB);
        // If A's time is one hour after B's, the tick difference is positive and the result is
        // true. Equal times also give true, and an earlier A gives false.
        return (dateA - dateB).Ticks >= 0;
    }

    static string GetData(string strText)
    {
        string strMD5 = string.Empty;
        string strTime = string.Empty;
        // Only the time part is returned. The MD5 part is split off and dropped.
        TCommonFunc.SplitMD5FileContent(strText, out strTime, out strMD5);
        return strTime;
    }
}
