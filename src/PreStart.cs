/*
 * Bootstraps the game from a persistent object. Awake measures the screen in UI units and sizes
 * the loading view. Start then initializes the build config, plugins and analytics and begins
 * resource extraction. From there, completion callbacks chain the stages: extraction finishes into
 * OnLoadDefData, the data bundle's text goes to OnDownLoadData, fonts load, and the loading view
 * hides. LoadData then runs once to load saves, reset an unfinished lesson and start _ElseLoad,
 * which opens the main scene and sets payment types. The static _instance lets other code start
 * coroutines here, and SaveData is called on quit, pause and destroy.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Diagnostics;

public class PreStart : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; GoCoroutine and EndCoroutie dereference it, so they
    /// need a live instance.
    /// </summary>
    private static PreStart _instance = null;

    public static PreStart Instance
    {
        get { return _instance; }
    }

    public int m_nResDownLevel = 6; // 没有更新资源时候的画质

    /// <summary>
    /// Screen size in UI units, filled in Awake only when the UIRoot component is found; otherwise
    /// these stay zero.
    /// </summary>
    static int m_iScreenWidth;
    static int m_iScrrenHeight;
    static float m_fScrrenWidth;
    static float m_fScrrenHeight;

    public static float fScreenWidth
    {
        get { return m_fScrrenWidth; }
    }

    public static float fScrrenHeight
    {
        get { return m_fScrrenHeight; }
    }

    public static int ScreenWidth
    {
        get { return m_iScreenWidth; }
    }
    public static int ScreenHeight
    {
        get { return m_iScrrenHeight; }
    }

    /// <summary>
    /// Stretches a texture over the whole screen in UI units; it gets zero size if Awake did not
    /// compute them.
    /// </summary>
    public static void ReSizeFullScreen(UITexture tex)
    {
        tex.width = m_iScreenWidth;
        tex.height = m_iScrrenHeight;
    }

    public Transform UIRoot = null;
    public Camera UICamera = null;

    void Awake()
    {
        _instance = this;
        m_bUILoadDone = false;
        UIRoot uiRoot = this.UIRoot.GetComponent<UIRoot>();
        if (uiRoot != null)
        {
            // Scales pixels so the screen height equals the UIRoot's activeHeight. Example:
            // activeHeight 720 on a 1920x1080 screen gives 720/1080 ≈ 0.667, so width 1280 and
            // height 720. CeilToInt rounds fractional sizes up.
            float pixelSizeAdjustment = ((float)uiRoot.activeHeight) / ((float)Screen.height);
            m_fScrrenHeight = Screen.height * pixelSizeAdjustment;
            m_fScrrenWidth = Screen.width * pixelSizeAdjustment;
            m_iScrrenHeight = Mathf.CeilToInt(m_fScrrenHeight);
            m_iScreenWidth = Mathf.CeilToInt(m_fScrrenWidth);

            // Expects a child named UI_BeginLoading carrying that component; if either is absent,
            // the next lines throw.
            GameObject UI_BeginLoading = TCommonFunc.FindChildInObject(gameObject, "UI_BeginLoading");

            UI_BeginLoading ui_Begin = UI_BeginLoading.GetComponent<UI_BeginLoading>();
            ui_Begin.InitSize(m_iScreenWidth, m_iScrrenHeight);
        }

        // Keeps this object alive across scene loads, so its coroutines and save hooks keep
        // working after ChangeScene.
        DontDestroyOnLoad(gameObject);
    }

    public bool m_bAddEvent = false;

    IEnumerator Start()
    {
        // The build's channel (the SDKType resource) and the bridge to the phone's plugins.
        BuildManager.InitConfig();
        Singleton<SingleAndroidPluginSdk>.Instance.initialize();
        // The analytics SDK, before anything is reported.
        DataEyeSDK.Instance.Init(BuildManager.GetVersion());

        ViewMask.Instance.Lock(true);

        UI_BeginLoading.Instance.SetState(LoadState.Begin, 0);

        DECustomEvent cevent = DECustomEvent.Instance;
        cevent.LoadInfoFromLocal("DECustomEvent.json");

        // The names are discarded; only the Instance accesses matter here.
        string ohaha = PhantomOfService.Instance.name;
        ohaha = UIParticleCtrl.Instance.name;

        Singleton<DynamicResManager>.Instance.Init(gameObject);

        UI_BeginLoading.Instance.SetState(LoadState.ExtractPacketFile, 0);

        // The progress callback reports 0–100, mapped to 0–1 for the bar (45 becomes 0.45). The
        // completion callback continues in OnLoadDefData. Start itself ends after one frame
        // without waiting for either callback.
        Singleton<DynamicResManager>.Instance.InitResDown (true,
                                                           (int nPercent) => 
                                                           {
                                                                UI_BeginLoading.Instance.SetLoadingPercent(nPercent / 100.0f);
                                                           },
                                                           ()=> {
                                                               // 加载Data
                                                               OnLoadDefData();
                                                           });

        yield return null;
    }

    void OnLoadDefData()
    {
        UI_BeginLoading.Instance.SetState(LoadState.OnLoadData, 0);

        // If the request, bundle or main asset is missing, nothing happens and the load chain
        // stops here.
        Singleton<DynamicResManager>.Instance.ReadSingleFile(FileType.FishPatches,"data", (WWW www) => 
                                                             {
                if (www != null && www.assetBundle != null && www.assetBundle.mainAsset != null)
                {
                    string sText = www.assetBundle.mainAsset.ToString();

                    OnDownLoadData(sText);
                }
            });
    }

    void OnApplicationQuit()
    {
        // Nothing is saved if user data was never loaded.
        if (UserInfo.Data == null) return;

        SaveData();
    }

    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            // Pausing before the loading bar reaches 20% ends the process outright instead of
            // saving.
            if (UI_BeginLoading.LoadPercent < 0.2f)
            {
                Process.GetCurrentProcess().Kill();
                return;
            }

            if (UserInfo.Data == null) return;

            // Saves only while the IsSave flag is set.
            if (UserInfo.IsSave)
                 SaveData();
        }
    }

    void OnDestroy()
    {
        _instance = null;

        // Saves unconditionally, then unloads every bundle except those with always-priority.
        SaveData();

        AssetBundleManager.UnloadAssetBundlesExceptAlwaysPriority();
    }

    /// <summary>
    /// Writes user, option, custom-event, user-data and achievement saves in that order.
    /// </summary>
    public void SaveData()
    {
        UserInfo.SaveNow();
        OptionInfo.SaveOptionData();
        DECustomEvent.CustomSave();
        UserData.CustomSave();
        AchievementInfo.AchievSaveLocalDevice();
    }

    void OnDownLoadData(string strText)
    {
        GameData.Load(strText);

        UI_BeginLoading.Instance.SetState(LoadState.OnLoadFont, 0);

        // If the font load reports false, the chain stops: the loading view stays and LoadData
        // never runs.
        LocalizationData.LoadFontFromResources( (bool bRet) => 
                                                {
                                                    if( bRet ) 
                                                    {
                                                        LocalizationFish.ChangeLocalization(OptionInfo.eLanguage);

                                                        UI_BeginLoading.Instance.SetState(LoadState.OnLoadScene, 0);

                                                        UI_BeginLoading.Instance.Hide(()=>{
                                                            // m_bLoad makes LoadData run at most once, even if
                                                            // the Hide callback fires again.
                                                            if( !m_bLoad ) 
                                                            {
                                                                m_bLoad = true;
                                                                LoadData();
                                                            }
                                                        });
                                                    }
                                                });
    }

    IEnumerator LoadUserID()
    {
        // Waits one frame at a time until the web config has loaded, since the request address is
        // built from AssetBundleConfig.StrWebUrl.
        while (!WebUrlConfig.Instance.bLoadEnd)
            yield return null;

        UserData.Instance.LoadInfoFromLocal(AssetBundleConfig.StrWebUrl + "user.jsp", "fishinfo.json");
    }

    bool m_bLoad = false;
    void LoadData()
    {
        // Test
        gameObject.AddComponent<PreTest>();

        // User info loads first, because the lesson checks below read UserInfo.Data and the lesson
        // state.
        UserInfo.Instance.Load();
        UserInfo.m_AquaData.LoadLocalDevice();
        QuestInfo.Instance.Load();

        // 成就信息 ; 读档的时候统一
        AchievementInfo.AddAchievementFromLocal ();

        // The web user id (fishinfo.json, else asked of the server once its address is settled), and
        // the blacklist and version check.
        StartCoroutine(LoadUserID());
        Singleton<UpdateVerManager>.Instance.Init();
        AndroidPluginSdk sdk = Singleton<SingleAndroidPluginSdk>.Instance.AndriodPluginSdk;
        Singleton<UpdateVerManager>.Instance.SetInfor(sdk.GetPhoneNumber(), sdk.GetPacketSig());
        Singleton<UpdateVerManager>.Instance.Check();

        UserInfo.eCurrLesson_InGame = UserInfo.Instance.GetLessonInGame();

        if (DebugSwitch.LessonLog)
        {
            UnityEngine.Debug.Log("Lesson State:" + UserInfo.eCurrLesson_InGame);       
        }

        // For an unfinished tutorial, a player who had reached casting or beyond loses the lesson
        // rod, has nothing equipped (-1) and has gold zeroed. Every lesson sub-state is then
        // pinned, so the tutorial resumes at Casting. Example: a player who quit mid-reeling comes
        // back at Casting with 0 gold.
        if (!UserInfo.LessonEnd)
        {
            if (UserInfo.eCurrLesson_InGame >= UserInfo.LessonInGame.LessonCasting)
            {
                FishingItem item_rod1 = UserInfo.Instance.FindItem("Rod_0038_01");
                if (item_rod1 != null)
                {
                    UserInfo.Instance.DeleteItem(item_rod1.m_nItemUID);
                    UserInfo.Instance.Equip(-1);
                }

                UserInfo.Data.m_iGold = 0;
            }

            UserInfo.eCurrLesson_InGame = UserInfo.LessonInGame.LessonCasting;
            UserInfo.eCurrLesson_InGameCasting = UserInfo.LessonInGameCasting.Casting;
            UserInfo.eCurrLesson_InGameReeling = UserInfo.LessonInGameReeling.Summary;
            UserInfo.eCurrLesson_InGamePowerZone = UserInfo.LessonInGamePowerZone.Start;
            UserInfo.eCurrLesson_InGameStun = UserInfo.LessonInGameStun.ComboSummary;

            // Clears first-enter marks named after LessonInGame values 0 through 7 inclusive,
            // using the enum's string form; a number with no named member yields its digits.
            for (int i = 0; i <= 7; ++i)
            {
                UserInfo.Instance.RemoveFirstEnter(((UserInfo.LessonInGame)i).ToString());
            }
        }

        StartCoroutine(_ElseLoad());
    }

    IEnumerator _ElseLoad()
    {
        // Hides the loading view and waits one frame before refreshing popups and switching scene.
        View_Loading.Instance.mGo.SetActive(false);

        yield return null;

        UserInfo.Instance.RefreshData_Popup();
        UserInfo.Instance.RefreshNeedPop();

        UISceneManager.Instance.ChangeScene(SCENEType.UI_Main);

        // The SDK type names the carrier or the online channel of the build (PaySDKType_WithFile).
        PayType_SanWang eSanWang;
        PayType_Online eOnline;
        // Both parses read the same string; for whichever enum has no member by that name,
        // TryParse leaves its default value.
        Enum.TryParse(BuildManager.GetSDKType(), out eSanWang);
        Enum.TryParse(BuildManager.GetSDKType(), out eOnline);
        Singleton<SingleAndroidPluginSdk>.Instance.InitPayType(eSanWang, eOnline);

		DCAccount.setLevel(UserInfo.Data.m_iLevel);
    }

    public LessonCtrl LoadLessonCtrl()
    {
        // Instantiates the prefab under UIRoot with zero offset and unit scale so it sits in UI
        // space. Returns null if the prefab has no LessonCtrl.
        GameObject newObj = MonoBehaviour.Instantiate(Resources.Load("UI/Common/LessonCtrl")) as GameObject;
        newObj.transform.parent = UIRoot;
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;
        return newObj.GetComponent<LessonCtrl>();
    }

    public static void GoCoroutine(IEnumerator method)
    {
        _instance.StartCoroutine(method);
    }

    /// <summary>
    /// The string overloads start or stop coroutines by method name on this instance; EndCoroutie
    /// can stop only coroutines started this way.
    /// </summary>
    public static void GoCoroutine(string method)
    {
        _instance.StartCoroutine(method);
    }

    public static void EndCoroutie(string method)
    {
        _instance.StopCoroutine(method);
    }

    public bool m_bUILoadDone = false;

    /// <summary>
    /// In the editor, act runs at once. Otherwise, only when the carrier type is cm and the online
    /// type is nil does it ask the billing plugin whether music is enabled. BGM and SFX are both
    /// set to that answer and applied, and act runs inside that callback, so it waits for the
    /// plugin's reply.
    /// </summary>
    public static void LoadCmMusicSwitch(Action act)
    {
        if( BuildManager.IsEditor() ) 
        {
            act();
            return;
        }
        
        bool isCm = Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeSanWang == PayType_SanWang.cm;
        bool isOnline = Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeOnline == PayType_Online.nil;

        if( isCm && isOnline ) 
        {
            Singleton<SingleAndroidPluginSdk>.Instance.AndriodPluginSdk.AndroidPaymentCmBillingPlugin.isMusicEnabled( (state,msg)=>
                                                                                                           {
                if( state == CmMusicStates.YES ) 
                {
                    OptionInfo.m_bBGM = true;
                    OptionInfo.m_bSFX = true;
                }
                else
                {
                    OptionInfo.m_bBGM = false;
                    OptionInfo.m_bSFX = false;
                }
                    
                OptionInfo.ChangeVolumeBGMState(OptionInfo.m_bBGM);
                OptionInfo.ChangeVolumeSFXState(OptionInfo.m_bSFX);

                act();
            });
        }
        else
        {
            act();
        }
    }
}
