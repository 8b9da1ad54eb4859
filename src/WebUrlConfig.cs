/*
 * Resolves the server addresses the game downloads from. Start first loads the weburl.txt config,
 * preferring a copy under persistent data and otherwise copying the streaming-assets one there. It
 * then probes the main server with Net.txt and, if that fails, the sub server, whose fresh config
 * replaces the local copy. Finally it publishes the address picked by UrlConfigState to
 * AssetBundleConfig and CheckWebConnection, sets bLoadEnd and disables itself, so other code can
 * poll bLoadEnd.
 */
using UnityEngine;
using System.Collections;
using System.IO;


public class WebUrlConfig : MonoBehaviour
{
#region Config_Property
    private string _strMainUrl;
    private string _strSubUrl;
    private string _strTestUrl;

    public string StrMainUrl { get { return _strMainUrl; } }
    public string StrSubUrl { get { return _strSubUrl; } }
    public string StrTestUrl { get { return _strTestUrl; } }
#endregion

#region Config_Static

    /*开启方式 Url设置编辑器模式切换
    0: main      服务器上传
    1: test     服务器测试(开发默认 0)
    2:           未知
     */    
    public int UrlConfigState = 1;  // 暂时默认test

    private static WebUrlConfig _instance;

    // url配置文件
    private const string _strConfigFileName = "weburl.txt";       

    // url配置采用 | 分割
    private const char _charSplitLine   = '|';
    /// <summary>
    /// Each '|' entry has the form "url,type"; ReadConfig splits on these two characters.
    /// </summary>
    private const char _charSplitUrl_Type = ',';

    public static WebUrlConfig Instance
    {
        get
        {
            return _instance;
        }
    }
#endregion

#region Duplicate Config (2 Copys Config)
    // 检测主服务器是否可连接的文件
    private const string _strCheckNetOnFilePath = "Net.txt";
#endregion

    

    // 本地读取地址
    string _strReadFilePath_Local;
    // 从小包读取配置文件的地址
    string _strReadFilePath_Packet;
    // 从网络读取配置文件的地址
    string _strReadFilePath_Web;

    /// <summary>
    /// Set only at the end of Start, so it stays false if the coroutine never gets there.
    /// </summary>
    [HideInInspector]
    public bool bLoadEnd = false;

    void Awake()
    {
        _instance = this;
        _strReadFilePath_Local = string.Format( "{0}/{1}", Application.persistentDataPath, _strConfigFileName );
    }

    IEnumerator StartBefore()
    {
        string strContent = string.Empty;

        // 优先采用本地的配置文件
        if ( File.Exists( _strReadFilePath_Local ) )
        {
            strContent = File.ReadAllText( _strReadFilePath_Local );
        }
        else
        {
            // TSinglePath.PathURL is prefixed to the streaming assets path to form a URL that WWW
            // can read.
            _strReadFilePath_Packet = string.Format("{0}{1}/{2}", TSinglePath.PathURL, Application.streamingAssetsPath, _strConfigFileName);

            WWW www = new WWW(_strReadFilePath_Packet);
            while (!www.isDone)
            {
                yield return null;
            }

            // On a read error the config is never parsed, so all three URLs stay null for the rest
            // of Start.
            if (!string.IsNullOrEmpty(www.error))
                yield break;
            
            strContent = www.text;

            File.WriteAllText(_strReadFilePath_Local, strContent);
        }

        ReadConfig(strContent);
       
        yield break;
    }

    // 读取配置文件
    IEnumerator Start()
    {
        yield return StartCoroutine( StartBefore() );

        //初始化配置
        // 一、确定下载资源的根服务器地址，优先默认地址，默认地址连接失败则走备用地址
        // 二、确定续传标示所用的根服务器地址，优先默认地址，默认地址连接失败则走备用地址

        // 一 二。检测主服务器是否能连接
        bool bNetOn = false;
        bool bResult = false;
        // Host and file name are joined with no slash, so a configured URL must end with its own
        // separator.
        string strDefaultNetPath = string.Format( "http://{0}{1}", _strMainUrl, _strCheckNetOnFilePath );

        CheckWebConnection.Instance.DoActionByNet(strDefaultNetPath, (bool netOn) =>
            {
                bResult = true;
                bNetOn = netOn;
            } );

        // The probe callback sets bResult, so this loop waits until the probe answers.
        while ( !bResult )
            yield return null;

        if ( bNetOn )
        {
            if ( DebugSwitch.bOn )
                Debug.Log("主服务器通畅.(1)");
        }
        else
        {
            // The literal "null" counts as no backup URL.
            if ( !string.IsNullOrEmpty( _strSubUrl ) && _strSubUrl != "null" )
            {
                bNetOn = false;
                bResult = false;
                string strBackUpNetPath = string.Format( "http://{0}{1}", _strSubUrl, _strCheckNetOnFilePath );

                CheckWebConnection.Instance.DoActionByNet(strBackUpNetPath, (bool netOn) =>
                    {
                        bResult = true;
                        bNetOn = netOn;
                    } );

                while ( !bResult )
                    yield return null;

                if ( bNetOn )
                {
                    _strReadFilePath_Web = string.Format( "http://{0}{1}", _strSubUrl, _strConfigFileName );

                    WWW www = new WWW( _strReadFilePath_Web );

                    while ( !www.isDone )
                        yield return null;

                    if ( string.IsNullOrEmpty( www.error ) )
                    {
                        File.WriteAllText( _strReadFilePath_Local, www.text );
                        // Overwrites the local config, so the next launch reads the backup's
                        // version first; re-parsing may replace all three URLs.
                        ReadConfig( www.text );
                    }
                    else
                    {
                        if ( DebugSwitch.UpLog )
                            Debug.Log("备用地址{读取}异常 (end):" + www.error);
                    }
                }
                else
                {
                    if ( DebugSwitch.UpLog )
                        Debug.Log("备用地址{连接}失败 (end)");
                }                
            }
            else
            {
                if ( DebugSwitch.UpLog )
                    Debug.Log("备用地址{未配置}..(end)");
            }
        }

        // The final address follows UrlConfigState, not which server passed the probe. A working
        // backup is therefore used only if the re-read config changed the chosen URL.
        string strNetAddress = "http://" + GetWebUrlWithState();
        string strNetCheckAddress = string.Format( "http://{0}{1}", GetWebUrlWithState(), _strCheckNetOnFilePath );
        CheckWebConnection.Instance.CurrNetCheckAddress = strNetCheckAddress;
        AssetBundleConfig.StrWebUrl = strNetAddress;
       
        if ( DebugSwitch.UpLog )
        {
            Debug.Log("服务器文件读取根目录设置完成:" + strNetAddress);
            Debug.Log("服务器通畅地址设置完成:" + strNetCheckAddress);
        }

        bLoadEnd = true;
        enabled = false;
    }

    /// <summary>
    /// State 0 and any unknown state give the main URL; state 1 gives the test URL.
    /// </summary>
    string GetWebUrlWithState()
    {
        switch ( UrlConfigState )
        {
            case 0:
                return _strMainUrl;
            case 1:
                return _strTestUrl;
            case 2:
                return _strMainUrl;
            default:
                return _strMainUrl;
        }
    }

    void OnDestroy()
    {
        _instance = null;
    }

    void ReadConfig(string content)
    {
        string tmp = content;

        tmp = tmp.Replace('\n',' ');

        tmp = tmp.Trim();

        // Newlines become spaces and the string is trimmed before splitting. Entries with no comma
        // are skipped, types match case-insensitively, unknown types are ignored, and a later
        // entry of the same type wins. Example: "hostA/,main|hostB/,Sub" sets main to hostA/ and
        // sub to hostB/.
        string[] tmp_split = tmp.Split(_charSplitLine);
        for(int i=0;i<tmp_split.Length;i++){
            string[] tmp2 = tmp_split[i].Split (_charSplitUrl_Type);
            if (tmp2.Length < 2)
                continue;
            string url = tmp2[0];
            string urlType = tmp2[1];
            url = url.Trim ();
            switch (urlType.Trim ().ToLower ()) {
                case "main":
                    _strMainUrl = url;
                    break;
                case "sub":
                    _strSubUrl = url;
                    break;
                case "test":
                    _strTestUrl = url;
                    break;
            }
        }
    }
}
