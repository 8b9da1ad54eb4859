/*
 * The URL prefix put before Application.streamingAssetsPath when the packet's files are read
 * through WWW.
 */
public class TSinglePath
{
    public static string PathURL = "file://";
}
