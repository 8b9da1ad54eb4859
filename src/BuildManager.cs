/*
 * Reads build settings from TextAssets in Resources and keeps them in static fields. InitConfig
 * must run before GetSDKType, GetChannel or GetPacketName, or they return empty strings.
 */
using UnityEngine;

//
//构建渠道管理器.!
//BuildConfig
//1.每个渠道对应一个渠道channel.
//2.Android编译的源码入口,一般编码方式是	BuildManager.InitConfig( XXX );
//3.不同渠道分开发SDK自身的渠道名称
//4.不同发SDK定义不同的报名,U3D需要自己定制是否需要加包

//！！！！！！！！！！！！！！！
//实际操作是通过配置文件的编辑来修改.请不要手动修改.
public class BuildManager
{
    private static string m_strChannel = string.Empty;
    private static string m_strSDKType = string.Empty;
    private static string m_strPacketName = string.Empty;
    private static string m_strVersion = string.Empty;

    //获取CSV版本配置文件
    public static string GetVersion()
    {
        TextAsset txt = Resources.Load("CurVersion", typeof(TextAsset)) as TextAsset;
        string data = txt.text;
        // For example, "1.0.2;x" splits into two parts and returns "1.0.2". Text with no semicolon
        // yields one part and returns an empty string.
        string[] vtext = data.Split(new char[] { ';' });
        if (vtext.Length < 2)return string.Empty;
        m_strVersion =vtext[0];
        return m_strVersion;
    }
    public static string GetInnerVersion()
    {
        return UnityUtil.GetTime8Now();
    }
    //初始化配置信息,原来是从C#编译时动态获得值,但由于U3D的打包机制,无法传参,
    public static void InitConfig()
    {
        string SDKFILE = "SDKType";
        TextAsset sdkInfo = Resources.Load(SDKFILE, typeof(TextAsset)) as TextAsset;
        string data = sdkInfo.text;
        // For example, "a;b;c" sets the SDK type to a, the channel to b and the packet name to c.
        string[] temp_list = data.Split(new char[] { ';' });
        if (3 > temp_list.Length)
        {
            Debug.LogError("Build error:SDKTpye.txt " + data);
            // When there are fewer than three parts, all three fields keep their earlier values,
            // which are empty strings on the first call.
            return;
        }
        m_strSDKType = temp_list[0];
        m_strChannel = temp_list[1];
        m_strPacketName = temp_list[2];
    }

    public static string GetSDKType()
    {
        return m_strSDKType;
    }

    public static string GetChannel()
    {
        return m_strChannel;
    }

    public static string GetPacketName()
    {
        return m_strPacketName;
    }

    public static bool IsEditor()
    {
        // It always returns false, so every IsEditor guard in these files lets execution continue.
        return false;
    }
    
}
