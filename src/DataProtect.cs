/*
 * The file lists ship plain, so their text is handed on as it is.
 */
public class DataProtect
{
    public static string DecryptTextStr(string strText)
    {
        return strText;
    }
}
