/*
 * Drives one dialog view that shows localized text for first entry into a map, quest pre/post
 * links, custom tagged sequences and the in-game tutorial. Text appears in one of several styles:
 * a full panel with an NPC face, a floating box, a warning banner, or arrow text. Each Show_
 * method sets mDialogMode, resets iDescNum to 1 and calls SetNextDesc. SetNextDesc builds a
 * localization tag from the mode and the counter, picks the input lock and style through
 * SetInputType and JudgeStyle, and fills m_textCurrDesc. _Show then activates the panels collected
 * in listUIComponent_Used. Each tap on the black background runs OnYes, which advances to the next
 * tag, while Update times an input block between taps. When a mode runs out of text, GoNext may
 * advance tutorial or fishing state before Out clears the panels and hands off to m_delHide or the
 * base Out. Init must run first because it creates the panel list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/**
 @brief NpcDialogUIStyle

 1)NpcType.Angel_Large,   // statque 有自己的說話框 ,在左
 2)NpcType.Angel_Small,
 3)NpcType.Eva,           // Eva 有自己的說話框
 4)NpcType.ThunderBro,
 5)NpcType.WaterMan,
 6)NpcType.BlackHill,
 7)NpcType.MaterWang,
*/
public class ViewTiny_Dialog : IViewInner
{
    /// <summary>
    /// Receives true from OnYes after each accepted advance and false from OnNo.
    /// </summary>
    public delegate void DelegateCommand(bool yes);
    public delegate void DelegateHide();

    /// <summary>
    /// When set, _Out and _AutoOut invoke this instead of base.Out, so the owner decides how the
    /// view is hidden.
    /// </summary>
    public DelegateHide m_delHide;
    public DelegateCommand m_delCommand;

    /// Tut UIItems
    float  m_fInputLockTime = 1.4f;
    /// <summary>
    /// Its label component is enabled only by the BlackScreen input type; its text is set once in
    /// Init and SetDialog_Full activates its GameObject.
    /// </summary>
    public UILabel  m_lblPress;


    // npc type :full
    public UIPanel  m_panelTypeFull;
    /// <summary>
    /// Shown by SetNPC only for Dialog_NpcType.Nil, in place of m_sprNpcFace.
    /// </summary>
    public UISprite m_sprNpcFace_NL;
    public UISprite m_sprNpcFace;
    public UILabel  m_lblNpcName;
    /// <summary>
    /// Text target for both Left and Right placements in the full panel; SetNPC sets its width to
    /// 422 when a face or the Nil face shows, and 322 otherwise.
    /// </summary>
    public UILabel  m_lblLeftContent;
    /// <summary>
    /// Text target for Center placement in the full panel, chosen by SetContentPlace.
    /// </summary>
    public UILabel  m_lblCenterContent;
    /// <summary>
    /// Moved horizontally by SetTypeFull_Bg depending on whether an NPC face is drawn.
    /// </summary>
    public UISprite m_sprCenterLeftBg;


    // npc type :float
    public UIPanel  m_panelTypeFloat;    
    /// <summary>
    /// SetDialog_Float and SetDialog_Info locate the float label by child path rather than reading
    /// this field.
    /// </summary>
    public UILabel  m_float_lblContent;
    public UISprite m_float_sprNpcFace;

    /// <summary>
    /// Activated by SetDialog_Warning for the high and low tension steps of the reeling lesson.
    /// </summary>
    public UIPanel  m_panelTypeWarning;

    /// <summary>
    /// Last value passed to SetInputType.
    /// </summary>
    Dialog_InputType mTutInputType;
    /// <summary>
    /// Full-screen background that also catches taps, because Awake wires its click to OnYes. Its
    /// parent moves between mTm and the full panel, and its alpha comes from m_fBlackBgAlpha only
    /// when ActiveBlackScreen runs.
    /// </summary>
    public UISprite m_sprBlackBg;
    /// <summary>
    /// Made fully opaque only when the black background alpha is exactly 1; any other alpha hides
    /// it.
    /// </summary>
    public UISprite m_sprBlueBg;
    /// <summary>
    /// Staged by the content setters and applied only in ActiveBlackScreen, so a value written
    /// after ActiveUsedUI has run takes effect on the next ActiveUsedUI call.
    /// </summary>
    float m_fBlackBgAlpha = 0.01f;

    /// <summary>
    /// Label that receives the current text. SetContentPlace, SetDialog_Float, SetDialog_Warning
    /// and SetDialog_Info each rebind it, so it points at whichever style ran last, and it stays
    /// null until one of them runs.
    /// </summary>
    UILabel m_textCurrDesc;

    /// <summary>
    /// Selects the branch taken in SetNextDesc, GoNext and ActiveUsedUI.
    /// </summary>
    DIALOG_MODE mDialogMode;
    /// <summary>
    /// Background alpha, input type, style, alignment and NPC type supplied by Show_Custom for the
    /// CUSTOM mode.
    /// </summary>
    NpcDialogUISytle mCustomStyle;
    /// <summary>
    /// Compared with m_strCurrNpc in SetDialog_Full; a difference hides all panels and replays
    /// _Show. InActiveUsedUI resets both to empty.
    /// </summary>
    string m_strPrevNpc = string.Empty;
    string m_strCurrNpc = string.Empty;
    /// <summary>
    /// Map id captured by Show_FirstStage and used as the prefix of the FirstStage intro tags.
    /// </summary>
    string m_strCurrMapId;
    /// <summary>
    /// Tag prefix from Show_Custom; the two-digit counter is appended with no separator.
    /// </summary>
    string mCustomTag;
    /// <summary>
    /// One-based line counter appended as a two-digit suffix to tags. Every Show_ method and GoNext
    /// reset it to 1, and each tag build post-increments it, so the first tag ends in 01.
    /// </summary>
    int    iDescNum;

    /// <summary>
    /// Tried in this order by SetLinkDialog, where the first initial whose suffixed tag exists
    /// wins; GiveStyle_Quest maps each initial to an NPC type.
    /// </summary>
    string[] m_arrNpcInitial = new string[]{
        "R", "C", "V", "S", "A", "D"
    };

    /// <summary>
    /// Guards Init so it runs once; Awake resets it.
    /// </summary>
    bool mInit = false;
    /// <summary>
    /// Set after each accepted OnYes and by Show_LessonDialog; while it is true OnYes is ignored,
    /// until Update clears it after m_fInputLockTime seconds.
    /// </summary>
    bool mInputBlock = false;
    /// <summary>
    /// Seconds accumulated by Update while mInputBlock is set; reset to 0 when the block lifts.
    /// </summary>
    float mWaitShowTime = 0f;

    /// <summary>
    /// Filled by Init or lazily by UpdateTutorialUI, first from InGameProc and then from PreStart's
    /// loader.
    /// </summary>
    [HideInInspector]
    public LessonCtrl m_LessonCtrl;

    /// <summary>
    /// True from the end of _Show's delay until _Out or _AutoOut finishes clearing.
    /// </summary>
    public bool m_bShowDialog;

    /// <summary>
    /// Summary prefab instance under the full panel; SetInGameSummaryAnim may replace both
    /// references with the LessonSummary component's own.
    /// </summary>
    GameObject m_goTutSummary;
    Transform  m_tmTutSummary;

    /// <summary>
    /// Panels the current style needs. Each style setter clears it and adds one panel, ActiveUsedUI
    /// activates the entries and InActiveUsedUI deactivates and clears them. Init creates it, so
    /// style calls made before Init throw.
    /// </summary>
    List<GameObject> listUIComponent_Used;

    /// <summary>
    /// Chosen by the reeling lesson before JudgeStyle: true for low tension, which anchors the
    /// banner top left, and false for high tension, which anchors it top right.
    /// </summary>
    bool _bWaringLeft;

    protected override void Awake()
    {
        base.Awake();

        // Clears the Init guard, so the next Init call reinitializes.
        mInit = false;

        // Adds a new UIEventListener on every Awake and routes a click on the black background to
        // OnYes, which is the view's only advance input.
        m_sprBlackBg.gameObject.AddComponent<UIEventListener>().onClick = (go=>OnYes());
    }

    /// <summary>
    /// 第一次進入遊戲前需先Init
    /// </summary>
    public void Init()
    {
        // A second call returns here, so the list, lesson controller and summary object are
        // created once per Awake.
        if(mInit) return;
        mInit = true;

        // Starts transparent; ActiveBlackScreen sets the real alpha when panels are shown.
        m_sprBlackBg.alpha = 0f;

        listUIComponent_Used = new List<GameObject>();
        
        // The lesson controller is fetched only in game with lessons unfinished, falling back to
        // PreStart's loader when InGameProc has none.
        if(!UserInfo.LessonEnd && UISceneManager.IsInGame)
        {
            m_LessonCtrl = Singleton<InGameProc>.Instance.m_LessonCtrl;

            if(null == m_LessonCtrl)
                m_LessonCtrl = PreStart.Instance.LoadLessonCtrl();
        }

        if(!UserInfo.LessonEnd)
        {
            // Creates the summary prefab now and hides it until SetInGameSummaryAnim enables it
            // for a summary step.
            LoadSummaryObject();
            m_tmTutSummary.gameObject.SetActive(false);
        }


        m_lblPress.text = LocalizationFish.Get("*PressScreen");

        // Default mode until a Show_ method picks one.
        mDialogMode = DIALOG_MODE.FirstStage;

        // Enables the component so Update can time the input block.
        enabled = true;
    }

    /// <summary>
    /// Destroys any previous instance, then instantiates the Tut_Test resource under the full
    /// panel's AnchorCenter child at local position (140, -25, 0) and scale 0.7.
    /// </summary>
    void LoadSummaryObject()
    {
        if(m_goTutSummary != null)
        {
            GameObject.DestroyImmediate(m_goTutSummary);
        }

        m_goTutSummary = Instantiate(Resources.Load("UI/Tut/Tut_Test")) as GameObject;
        m_goTutSummary.transform.parent = m_panelTypeFull.transform.FindChild("AnchorCenter");
        m_goTutSummary.transform.localPosition = new Vector3(140, -25, 0);
        m_goTutSummary.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        m_tmTutSummary = m_goTutSummary.transform;
    }

    /// <summary>
    /// Counts time only while input is blocked. For example, after Show_LessonDialog sets the lock
    /// to 1.4, taps are ignored until about 1.4 s pass; after that release the lock drops to 0.3,
    /// so later taps wait about 0.3 s until Show_LessonDialog sets it again.
    /// </summary>
    void Update()
    {
        if(mInputBlock)
        {
            mWaitShowTime += Time.deltaTime;

            if( m_fInputLockTime < mWaitShowTime)
            {
                // Shortens the lock for taps after the first release.
                m_fInputLockTime = 0.3f;
                mInputBlock = false;
                mWaitShowTime = 0f;
            }
        }
    }

    /// <summary>
    /// 被動按鈕判斷:按確定鈕
    /// </summary>
    public void OnYes()
    {
        // Taps during the lock window are dropped without advancing or notifying.
        if(mInputBlock) return;

        // Advances before notifying, so the delegate sees the new line or the started exit.
        SetNextDesc();

        if(m_delCommand != null)
            m_delCommand(true);

        // Re-arms the block after every accepted tap; Update releases it.
        mInputBlock = true;
    }

    /// <summary>
    /// 被動按鈕判斷:按取消鈕
    /// </summary>    
    void OnNo()
    {
        // Only notifies the delegate; the line counter does not change.
        if(m_delCommand != null)
            m_delCommand(false);
    }

    #region Dialog_InputMode
    /// <summary>
    /// Sets the global InGameData.bInputLock and the black background per type. Default and
    /// BlackScreen lock input and show the background, and only BlackScreen enables the press
    /// label. OtherObject unlocks input and hides the background. Any other value, such as Nil,
    /// does the same and also reparents the background under mTm.
    /// </summary>
    void SetInputType(Dialog_InputType type)
    {
        mTutInputType = type;

        switch (mTutInputType )
        {
        case Dialog_InputType.Default:
            // info : GameObject InputLock
            InGameData.bInputLock = true;
            m_sprBlackBg.gameObject.SetActive(true);
            m_lblPress.enabled = false;
            break;

        case Dialog_InputType.BlackScreen:
            // info : Black Screen
            InGameData.bInputLock = true;
            m_sprBlackBg.gameObject.SetActive(true);
            m_lblPress.enabled = true;
            break;

        case Dialog_InputType.OtherObject:
            // info : Other Object Display
            InGameData.bInputLock = false;
            
            m_sprBlackBg.gameObject.SetActive(false);
            m_lblPress.enabled = false;
            break;

        default:
            // info : Off Dialog, Not Black
            InGameData.bInputLock = false;

            // Moves the background out of the full panel so hiding that panel does not carry it
            // along.
            m_sprBlackBg.transform.parent = mTm;
            
            m_sprBlackBg.gameObject.SetActive(false);
            m_lblPress.enabled = false;
            break;
        }
    }
    #endregion

    /// <summary>記錄解說訊息狀態</summary>

    #region NextDes
    void SetNextDesc()
    {
        // Activates the view object first so the style setters and coroutines started below can
        // run.
        mGo.SetActive(true);

        switch(mDialogMode)
        {
        case DIALOG_MODE.FirstStage:
            // Example: map id M1 with iDescNum 1 builds M1_INTR_01 and leaves the counter at 2.
            string tag1 = string.Format("{0}_INTR_{1:00}",m_strCurrMapId,iDescNum++);

            if(LocalizationFish.IsExists(tag1))
            {
                string strDesc = MapDesc(tag1);

                m_fBlackBgAlpha = 0.75f;
                SetInputType(Dialog_InputType.BlackScreen);
                
                JudgeStyle(Dialog_Style.Full, Dialog_ContentPlace.Left, Dialog_NpcType.Angel_Large);
                SetContent(strDesc);
            } 
            else
            {
                // No further intro line: OutGoNext sets the fishing state to Ready through GoNext,
                // then closes after 0.5 s.
                OutGoNext();
            }
            break;

        case DIALOG_MODE.Tut_Main:
            // Tut_Main sets no content here.
            break;

        case DIALOG_MODE.Tut_InGame:

            // False means the current lesson step produced no text, so the dialog closes.
            if (!SetTut_InGameContent())
            {
                RequestRewardAndOut();
            }

            break;

        case DIALOG_MODE.WorldMap:
            // WorldMap shows no text and exits at once.
            OutGoNext();
            break;

        case DIALOG_MODE.PreQuest:
            // Passes the current counter and then increments it, so the first call uses 01.
            SetLinkDialog(iDescNum++,true);
            break;

        case DIALOG_MODE.PostQuest:
            SetLinkDialog(iDescNum++,false);
            break;

        case DIALOG_MODE.CUSTOM:
            // Example: base tag Tip_ with counter 3 builds Tip_03, since no separator is added.
            string tagBefore = string.Format("{0}{1:00}",mCustomTag,iDescNum++);

            if(LocalizationFish.IsExists(tagBefore))
            {
                string strDesc = GetString(tagBefore);
                
                // All presentation values come from the caller's style object instead of fixed
                // values.
                m_fBlackBgAlpha = mCustomStyle.m_fBgAlpha;
                SetInputType(mCustomStyle.eInputType);
                JudgeStyle(mCustomStyle.eType, mCustomStyle.eDescAlign, mCustomStyle.eNpcType);
                
                SetContent(strDesc);
            } 
            else
            {
                // Closes without GoNext, so no tutorial or fishing state changes.
                Out();
            }

            break;
        }
    }

    /// <summary>
    /// Needs m_textCurrDesc bound by a JudgeStyle call beforehand; it throws if no style has run
    /// yet.
    /// </summary>
    void SetContent( string strDesc)
    {
        m_textCurrDesc.text = strDesc;
        m_textCurrDesc.gameObject.SetActive(true);
    }

    #endregion

    /// <summary>
    /// QuestPrePost : NpcDialogUIStyle
    /// </summary>
    /// <param name="eNpcType"></param>
    /// <param name="eAlignment"></param>
    void GiveStyle_Quest(out Dialog_NpcType eNpcType, out Dialog_ContentPlace eAlignment)
    {
        // Each known initial maps to Left alignment with its NPC type; any other value, including
        // empty, gives Nil with Center.
        switch( m_strCurrNpc)
        {
        case "R":
            eNpcType    = Dialog_NpcType.Angel_Large;
            eAlignment  = Dialog_ContentPlace.Left;
            break;
        case "C":
            eNpcType    = Dialog_NpcType.WaterMan;
            eAlignment  = Dialog_ContentPlace.Left;
            break;
        case "V":
            eNpcType    = Dialog_NpcType.Eva;
            eAlignment  = Dialog_ContentPlace.Left;
            break;
        case "S":
            eNpcType    = Dialog_NpcType.ThunderBro;
            eAlignment  = Dialog_ContentPlace.Left;
            break;
        case "A":
            eNpcType    = Dialog_NpcType.BlackHill;
            eAlignment  = Dialog_ContentPlace.Left;
            break;
        case "D":
            eNpcType    = Dialog_NpcType.MaterWang;
            eAlignment  = Dialog_ContentPlace.Left;
            break;

        default:
            eNpcType	= Dialog_NpcType.Nil;
            eAlignment  = Dialog_ContentPlace.Center;
            break;
        }
    }

    private string m_strQuestId;
    public void Show_Link( string strQuestId, bool bPreQuest)
    {
        m_strQuestId    = strQuestId;
        iDescNum        = 1;
        if( bPreQuest)
            mDialogMode = DIALOG_MODE.PreQuest;
        else
            mDialogMode = DIALOG_MODE.PostQuest;
        // Logged at error level when DialogLog is on.
        if( DebugSwitch.DialogLog ) Debug.LogError("m_eDialogMode : " + mDialogMode);

        SetNextDesc();
        StartCoroutine( _Show(0.3f));
    }

    /// <summary>
    /// QuestPrePost: content -> show dialog if string exist
    /// </summary>
    /// <param name="descNum"></param>
    /// <param name="bPre"></param>
    void SetLinkDialog(int descNum, bool bPre)
    {
        string strQuestId = m_strQuestId;

        Dialog_NpcType eNpcType         = Dialog_NpcType.Nil;
        Dialog_ContentPlace eAlignment  = Dialog_ContentPlace.Left;

        bool bFindString = false;

        string tag;

        if(bPre){
            // Example: quest id Q7 with descNum 2 builds _Q7_PRE_02, or _Q7_POST_02 for a post
            // quest.
            tag = string.Format("_{0}_PRE_{1:00}", strQuestId, descNum);
        }else{
            tag = string.Format("_{0}_POST_{1:00}",strQuestId,descNum);
        }

        // Tries _Q7_PRE_02_R, then _C, _V, _S, _A, _D, and stops at the first tag that exists.
        for(int i = 0; i < m_arrNpcInitial.Length; i++)
        {
            // Set before the check so GiveStyle_Quest reads it. With no hit it is left at the last
            // initial.
            m_strCurrNpc     = m_arrNpcInitial[i];
            string tagBefore = string.Format("{0}_{1}", tag, m_strCurrNpc );

            if(DebugSwitch.DialogLog)                
                Debug.Log("Tag : " + tagBefore);

            if(LocalizationFish.IsExists(tagBefore))
            {
                // Fills the NPC type and alignment for the initial that matched.
                GiveStyle_Quest(out eNpcType, out eAlignment);

                string strDesc = LocalizationFish.Get(tagBefore);

                if(DebugSwitch.DialogLog)
                    Debug.Log("strDesc - " + i + ", " + strDesc);

                if( strDesc != null)
                {
                    m_fBlackBgAlpha = 0.75f;
                    SetInputType(Dialog_InputType.BlackScreen);

                    JudgeStyle(Dialog_Style.Full, eAlignment,eNpcType);
                    SetContent( strDesc);
                    bFindString = true;
                }

                // Recorded after JudgeStyle, so SetDialog_Full compared this line's speaker with
                // the earlier one.
                m_strPrevNpc = m_strCurrNpc;

                break;
            }
        }

        // No speaker-suffixed tag: shows the bare tag centered with no face, or closes the dialog
        // if that tag is missing too.
        if( !bFindString ){
            // Cleared so a later speaker-suffixed line counts as a speaker change.
            m_strPrevNpc = string.Empty;
            if(LocalizationFish.IsExists(tag))
            {
                string strDesc = LocalizationFish.Get(tag);
                
                if( strDesc != null)
                {
                    m_fBlackBgAlpha = 0.75f;
                    SetInputType(Dialog_InputType.BlackScreen);

                    JudgeStyle(Dialog_Style.Full, Dialog_ContentPlace.Center, Dialog_NpcType.Nil);
                    SetContent( strDesc);
                }
            }else{
                Out();
            }
        }
    }

    string GetTitleTag( string str)
    {
        return string.Format("{0}_Title", str);
    }

    string GetDescTag( string str)
    {
        return string.Format("{0}_Msg", str);
    }

    /// <summary>
    /// Lessons: 看第一章上的註解
    /// </summary>
    /// <returns>[ContentTag]待抓tag</returns>
    string GetTut_InGameCastingContent()
    {
        // Returns an empty tag in every case. The casting steps work through arrow text or by
        // hiding it and saving progress.
        string eContentTag = string.Empty;
        switch (UserInfo.eCurrLesson_InGameCasting)
        {
        case UserInfo.LessonInGameCasting.Casting:
            // Shows the casting hint through Lesson_ArrowText instead of this view's labels.
            Lesson_ArrowText.Instance.Show("Lesson_Casting_01");
            break;
        case UserInfo.LessonInGameCasting.Complete:
            Lesson_ArrowText.Instance.Hide();
            // Completing casting hides the arrow text and saves the chapter once.
            SaveCurrentInGameTutorial();
            break;
        }
        return eContentTag;
    }

    /// <summary>
    /// Each reeling step picks the input type, the tag, the background alpha and a style. The
    /// PressOn, PressOff and Start steps also pass the same tag to Lesson_ArrowText.
    /// </summary>
    string GetTut_InGameReelingContent()
    {
        string eContentTag = string.Empty;

        switch (UserInfo.eCurrLesson_InGameReeling)
        {
        case UserInfo.LessonInGameReeling.Summary:
            SetInputType(Dialog_InputType.BlackScreen);

            // Example: the first summary line is Lesson_Reeling_Summary_01.
            eContentTag         = string.Format("Lesson_Reeling_Summary_{0:00}", iDescNum++);
            m_fBlackBgAlpha     = 1f;

            JudgeStyle(Dialog_Style.Full, Dialog_ContentPlace.Right, Dialog_NpcType.Nil, true);
            break;

        case UserInfo.LessonInGameReeling.ReelPressOn:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag         = string.Format("Lesson_Reeling_PressOn_{0:00}", iDescNum++);
            m_fBlackBgAlpha     = 0f;

            JudgeStyle(Dialog_Style.ArrowText, Dialog_NpcType.Angel_Small);

            Lesson_ArrowText.Instance.Show(eContentTag);
            break;

        case UserInfo.LessonInGameReeling.ReelPressOff:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag         = string.Format("Lesson_Reeling_PressOff_{0:00}", iDescNum++);
            m_fBlackBgAlpha     = 0f;

            JudgeStyle(Dialog_Style.ArrowText, Dialog_NpcType.Angel_Small);

            Lesson_ArrowText.Instance.Show(eContentTag);
            break;

        case UserInfo.LessonInGameReeling.Start:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag         = string.Format("Lesson_Reeling_Start_{0:00}", iDescNum++);
            m_fBlackBgAlpha     = 0f;

            JudgeStyle(Dialog_Style.ArrowText, Dialog_NpcType.Angel_Small);

            Lesson_ArrowText.Instance.Show(eContentTag);
            break;

        case UserInfo.LessonInGameReeling.Fighting:
            // Fighting sets no style and returns an empty tag.
            break;

        case UserInfo.LessonInGameReeling.HighTension:
            // Sends an analytics event when the high-tension warning is shown.
            DataEyeSDK.Instance.OnEvent("基础教学—张力条过高提示", null);

            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_HighTension_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            // Must be set before JudgeStyle, because SetDialog_Warning reads it to choose the side
            // and tween.
            _bWaringLeft = false;
            JudgeStyle(Dialog_Style.Warning, Dialog_NpcType.Nil);
            break;

        case UserInfo.LessonInGameReeling.LowTension:
            DataEyeSDK.Instance.OnEvent("基础教学—张力条过低提示", null);

            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_LowTension_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            _bWaringLeft = true;
            JudgeStyle(Dialog_Style.Warning, Dialog_NpcType.Nil);

            break;

        case UserInfo.LessonInGameReeling.Complete:
            // Completing reeling saves the chapter once.
            SaveCurrentInGameTutorial();
            break;
        }


        
        return eContentTag;
    }

    string GetTut_InGamePowerContent()
    {
        string eContentTag = string.Empty;

        // Positions the float panel at (0, -50, 0). The call also runs ActiveUsedUI on the panels
        // from the previous style before the switch below chooses the new one.
        SetFloat_Position(new Vector3(0f, -50f, 0f));

        switch (UserInfo.eCurrLesson_InGamePowerZone)
        {
        case UserInfo.LessonInGamePowerZone.Start:

            break;

        case UserInfo.LessonInGamePowerZone.Casting:
            // Nil input unlocks the game, hides the background and reparents it under mTm.
            SetInputType(Dialog_InputType.Nil);

            eContentTag     = string.Format("Lesson_Power_Casting_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            JudgeStyle(Dialog_Style.ArrowText, Dialog_NpcType.Nil);
            // Arrow text is raised by (0, 40, 0) for this step.
            Lesson_ArrowText.Instance.Show(eContentTag, new Vector3(0f, 40f, 0f));

            break;

        case UserInfo.LessonInGamePowerZone.Find:
            SetInputType(Dialog_InputType.BlackScreen);

            eContentTag     = string.Format("Lesson_Power_Find_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 1f;

            JudgeStyle(Dialog_Style.Full, Dialog_ContentPlace.Left, Dialog_NpcType.WaterMan, true);


            break;

        case UserInfo.LessonInGamePowerZone.Success01:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_Power_Success01_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            JudgeStyle(Dialog_Style.Float, Dialog_ContentPlace.Left, Dialog_NpcType.WaterMan, true);

            break;

        case UserInfo.LessonInGamePowerZone.Summary:
            SetInputType(Dialog_InputType.BlackScreen);

            eContentTag         = string.Format("Lesson_Power_Summary_{0:00}", iDescNum++);
            m_fBlackBgAlpha     = 1f;

            JudgeStyle(Dialog_Style.Full, Dialog_ContentPlace.Right, Dialog_NpcType.Nil, true);

            break;

        // Both pre-power-zone steps read the same Lesson_Power_Desc tags.
        case UserInfo.LessonInGamePowerZone.PreExPowerZone1:
        case UserInfo.LessonInGamePowerZone.PreExPowerZone2:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_Power_Desc_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            JudgeStyle(Dialog_Style.Float, Dialog_ContentPlace.Left, Dialog_NpcType.WaterMan, true);

            break;

        case UserInfo.LessonInGamePowerZone.ExPowerZone:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_Power_Release_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            JudgeStyle(Dialog_Style.Float, Dialog_ContentPlace.Left, Dialog_NpcType.WaterMan,true);

            break;
        }

        return eContentTag;
    }

    string GetTut_InGameStunContent()
    {
        string eContentTag = string.Empty;

        // Float panel placed at (0, 15, 0) for every stun step.
        SetFloat_Position(new Vector3(0f, +15f, 0f));

        switch (UserInfo.eCurrLesson_InGameStun)
        {
        case UserInfo.LessonInGameStun.ComboSummary:
            SetInputType(Dialog_InputType.BlackScreen);

            eContentTag     = string.Format("Lesson_Stun_ComboSummary_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 1f;

            JudgeStyle(Dialog_Style.Full, Dialog_ContentPlace.Right, Dialog_NpcType.Nil, true);


            break;
        case UserInfo.LessonInGameStun.Summary:
            SetInputType(Dialog_InputType.BlackScreen);

            eContentTag     = string.Format("Lesson_Stun_Summary_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 1f;

            JudgeStyle(Dialog_Style.Full, Dialog_ContentPlace.Right, Dialog_NpcType.Nil, true);


            break;

        case UserInfo.LessonInGameStun.InduceCombo:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_Stun_InduceCombo_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            JudgeStyle(Dialog_Style.Float, Dialog_ContentPlace.Right, Dialog_NpcType.WaterMan, true);

            break;

        case UserInfo.LessonInGameStun.FirstCombo:
            SetInputType(Dialog_InputType.OtherObject);

            // FirstCombo and Combo share the Lesson_Stun_UseCombo tags.
            eContentTag     = string.Format("Lesson_Stun_UseCombo_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            JudgeStyle(Dialog_Style.Float, Dialog_ContentPlace.Left, Dialog_NpcType.WaterMan, true);

            // Besides the text, this step advances the day/night cycle and turns rain on.
            Singleton<InGameProc>.Instance.NextDayNightCycle();
            Singleton<InGameProc>.Instance.ActiveRain(true);
            
            break;

        case UserInfo.LessonInGameStun.Combo:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_Stun_UseCombo_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            JudgeStyle(Dialog_Style.Float, Dialog_ContentPlace.Left, Dialog_NpcType.WaterMan, true);

            break;

        case UserInfo.LessonInGameStun.PreRealFighting:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_Stun_RealFighting_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            // The two-argument overload means Left placement, which the Float style does not use.
            JudgeStyle(Dialog_Style.Float, Dialog_NpcType.WaterMan);

            break;

        case UserInfo.LessonInGameStun.Use:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_Stun_Use_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            JudgeStyle(Dialog_Style.Float, Dialog_NpcType.WaterMan);

            break;

        case UserInfo.LessonInGameStun.Reeling:
            SetInputType(Dialog_InputType.OtherObject);

            eContentTag     = string.Format("Lesson_Stun_Reeling_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 0f;

            JudgeStyle(Dialog_Style.Float, Dialog_NpcType.WaterMan);

            break;
        case UserInfo.LessonInGameStun.Complete:
            SetInputType(Dialog_InputType.BlackScreen);

            eContentTag     = string.Format("Lesson_Stun_Complete_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 1;

            // Full style with the default Left placement; the chapter is saved in the same step.
            JudgeStyle(Dialog_Style.Full, Dialog_NpcType.WaterMan);

            SaveCurrentInGameTutorial();
            break;

        case UserInfo.LessonInGameStun.Reward:
            SetInputType(Dialog_InputType.BlackScreen);

            eContentTag     = string.Format("Lesson_Stun_Reward_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 1;

            JudgeStyle(Dialog_Style.Full, Dialog_ContentPlace.Right, Dialog_NpcType.Angel_Large);

            break;
        }

        return eContentTag;
    }

    string GetTut_InGameEndContent()
    {
        string eContentTag = string.Empty;

        // Produces a tag only at LessonEnd, centered with no face.
        if (UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonEnd)
        {
            SetInputType(Dialog_InputType.BlackScreen);

            eContentTag     = string.Format("Lesson_End_{0:00}", iDescNum++);
            m_fBlackBgAlpha = 1;

            JudgeStyle(Dialog_Style.Full, Dialog_ContentPlace.Center, Dialog_NpcType.Nil, true);
        }
        return eContentTag;
    }

    /// <summary>
    /// Dispatches to the getter for the current chapter; any other chapter returns an empty tag.
    /// </summary>
    string GetTut_InGameContent()
    {
        string eContentTag = string.Empty;

        switch (UserInfo.eCurrLesson_InGame)
        {
        case UserInfo.LessonInGame.LessonCasting:
            eContentTag = GetTut_InGameCastingContent();
            break;

        case UserInfo.LessonInGame.LessonReeling:
            eContentTag = GetTut_InGameReelingContent();
            break;

        case UserInfo.LessonInGame.LessonPowerZone:
            eContentTag = GetTut_InGamePowerContent();
            break;

        case UserInfo.LessonInGame.LessonStun:
            eContentTag = GetTut_InGameStunContent();
            break;

        case UserInfo.LessonInGame.LessonEnd:
            eContentTag = GetTut_InGameEndContent();
            break;
        }
        return eContentTag;
    }

    /// <summary>
    /// Lessons: 將指定訊息顯示
    /// </summary>
    /// <returns>[Boolean]沒有讀到隔個結束指定</returns>
    bool SetTut_InGameContent()
    {
        // The getter both sets the style and returns the tag, so the _eCurrStyle check below
        // reflects any JudgeStyle call it made.
        string contentTag = GetTut_InGameContent();

        if( DebugSwitch.LessonLog )
            Debug.Log("LessonContentKey:" + contentTag + LocalizationFish.IsExists(contentTag));

        // Arrow text is drawn by Lesson_ArrowText, so returning true keeps the dialog open with no
        // label text.
        if( _eCurrStyle == Dialog_Style.ArrowText)
        {
            // nothing to do
            return true;
        }else if (LocalizationFish.IsExists(contentTag))
        {
            // Passes the tag itself to SetText instead of a looked-up string as SetContent does.
            m_textCurrDesc.SetText(contentTag, true);
            m_textCurrDesc.alpha = 1f;
            m_textCurrDesc.gameObject.SetActive(true);
            return true;
        }
        else if(UserInfo.LessonEnd)
        {
            // Schedules a close after 0.3 s and returns false, and SetNextDesc then also calls
            // RequestRewardAndOut.
            AutoOut(0.3f);
            return false;
        }
        else
        {
            if (m_textCurrDesc)
            {
                // Unfinished lessons with no text hide the label and let SetNextDesc close the
                // dialog.
                m_textCurrDesc.gameObject.SetActive(false);
            }

            return false;
        }
    }
    
    string GetString(string content)
    {
        return LocalizationFish.Get(content);
    }

    string MapDesc(string des)
    {
        return LocalizationFish.Get(des);
    }

    public void RequestRewardAndOut()
    {
        // Only closes the dialog; it requests nothing else.
        Out();
    }

    /// <summary>
    /// 此種作法, 呼叫時，當前Object必須Active狀態
    /// </summary>
    public void OutGoNext()
    {
        // Both branches start the same coroutine; Running only selects the log message.
        if(Running)
        {
            if(DebugSwitch.DialogLog)
                Debug.Log("Dialog Self Out_Go_Next");

            StartCoroutine(_OutGoNext());
        }
        else
        {
            if(DebugSwitch.DialogLog)
                Debug.Log("Already Out");

            StartCoroutine(_OutGoNext());
        }
    }

    /// <summary>
    /// Runs GoNext first so state advances at once, then waits 0.5 s before Out clears the panels.
    /// </summary>
    IEnumerator _OutGoNext()
    {
        GoNext();
        
        yield return new WaitForSeconds(0.5f);

        Out();
    }
    /// <summary>
    /// 出去之前執行該做的判斷後,開啟該執行的東西
    /// </summary>
    public void GoNext()
    {
        // Resets the counter so the next sequence starts at 01.
        iDescNum = 1;

        switch(mDialogMode)
        {
        case DIALOG_MODE.FirstStage:

            // After the map intro ends, fishing moves to the Ready state.
            Singleton<InGameProc>.Instance.ChangeFishingState(FISHING_STATE.Ready);
            break;

        case DIALOG_MODE.WorldMap:
            break;

        case DIALOG_MODE.Tut_InGame:
            // Advances the tutorial step that just finished its text.
            NextAfterInGameTutorial();
            break;
        }
    }
    public void SetTutNextChapter()
    {
        // Records the chapter before moving it to the next enum value.
        UserInfo.ePrevLesson_InGame = UserInfo.eCurrLesson_InGame;
        UserInfo.eCurrLesson_InGame++;
    }

    /// <summary>
    /// Increments the sub-step of the current chapter. When it reaches that chapter's Max, the
    /// lesson UI is refreshed and the chapter advances, so the next Show_LessonDialog reads the
    /// next chapter's first step.
    /// </summary>
    void NextAfterInGameTutorial()
    {
        switch (UserInfo.eCurrLesson_InGame)
        {
        case UserInfo.LessonInGame.LessonCasting:

            if(DebugSwitch.DialogLog)
                Debug.Log("Prev CastingLesson : " + UserInfo.eCurrLesson_InGameCasting);

            UserInfo.eCurrLesson_InGameCasting++;


            if(DebugSwitch.DialogLog)
                Debug.Log("Curr CastingLesson : " + UserInfo.eCurrLesson_InGameCasting);

            if (UserInfo.eCurrLesson_InGameCasting == UserInfo.LessonInGameCasting.Max)
            {
                m_LessonCtrl.UpdateTutorialUIState();
                SetTutNextChapter();
            }
            break;

        case UserInfo.LessonInGame.LessonReeling:

            if (DebugSwitch.DialogLog)
                Debug.Log("Prev Reeling Lesson : " + UserInfo.eCurrLesson_InGameReeling);


            UserInfo.eCurrLesson_InGameReeling++;

            if (DebugSwitch.DialogLog)
                Debug.Log("--> Curr Reeling Lesson : " + UserInfo.eCurrLesson_InGameReeling);

            if (UserInfo.eCurrLesson_InGameReeling == UserInfo.LessonInGameReeling.Max)
            {
                m_LessonCtrl.UpdateTutorialUIState();
                SetTutNextChapter();
            }
            break;

        case UserInfo.LessonInGame.LessonPowerZone:

            if (DebugSwitch.DialogLog)
                Debug.Log("Prev PowerZone Lesson : " + UserInfo.eCurrLesson_InGamePowerZone);

            UserInfo.eCurrLesson_InGamePowerZone++;

            if (DebugSwitch.DialogLog)
                Debug.Log("--> Curr PowerZone Lesson : " + UserInfo.eCurrLesson_InGamePowerZone);

            if (UserInfo.eCurrLesson_InGamePowerZone == UserInfo.LessonInGamePowerZone.Max)
            {
                m_LessonCtrl.UpdateTutorialUIState();
                SetTutNextChapter();
            }
            break;

        case UserInfo.LessonInGame.LessonStun:

            if (DebugSwitch.DialogLog)
                Debug.Log("Prev Stun Lesson : " + UserInfo.eCurrLesson_InGameStun);

            UserInfo.eCurrLesson_InGameStun++;

            if (DebugSwitch.DialogLog)
                Debug.Log("--> Curr Stun Lesson : " + UserInfo.eCurrLesson_InGameStun);

            if (UserInfo.eCurrLesson_InGameStun == UserInfo.LessonInGameStun.Max)
            {
                m_LessonCtrl.UpdateTutorialUIState();
                SetTutNextChapter();
            }
            break;
        // Other chapters are only logged; no step changes.
        default:

            if(DebugSwitch.DialogLog)
                Debug.Log("Not found state. " + UserInfo.eCurrLesson_InGame);

            break;
        }
    }

    public void SaveInGameEquipTutorialComplete()
    {
        if(DebugSwitch.DialogLog)
            Debug.Log("SaveInGameEquipTutorialComplete = " + UserInfo.eCurrLesson_InGame + 1);


        // Saves the current chapter through JudgeTutComplete.
        JudgeTutComplete("Lesson_OK_3" );
    }

    /// <summary>
    /// Save 教学章节
    /// </summary>
    public void SaveCurrentInGameTutorial()
    {
        if(DebugSwitch.LessonLog)
            Debug.Log("Save lesson : " + UserInfo.eCurrLesson_InGame);

        // Each chapter is saved only the first time; later calls log and return.
        if(!UserInfo.Instance.IsInGameLessonFirst(UserInfo.eCurrLesson_InGame))
        {
            if(DebugSwitch.LessonLog)
                Debug.LogError("Already save : " + UserInfo.eCurrLesson_InGame);
            return;
        }

        string strMsg = null;

        // Only the four listed chapters produce a message; any other chapter leaves strMsg null
        // and skips the save.
        switch (UserInfo.eCurrLesson_InGame)
        {
        case UserInfo.LessonInGame.LessonCasting:
            strMsg = UserInfo.LessonInGame.LessonCasting.ToString();
            break;

        case UserInfo.LessonInGame.LessonReeling:
            strMsg = UserInfo.LessonInGame.LessonReeling.ToString();
            break;

        case UserInfo.LessonInGame.LessonStun:
            strMsg = UserInfo.LessonInGame.LessonStun.ToString();
            break;

        case UserInfo.LessonInGame.LessonEnd:
            strMsg = UserInfo.LessonInGame.LessonEnd.ToString();
            break;
        }

        if( null != strMsg)
        {
            if(DebugSwitch.LessonLog)
                Debug.LogError("Save Lesson Progress: " + UserInfo.eCurrLesson_InGame + "/ text:" + strMsg);

            JudgeTutComplete(strMsg);
        }
    }

    void JudgeTutComplete( string strEventID)
    {
        // Persists the current chapter. At LessonEnd it also records a TutComplete field in the
        // DECustomEvent JSON and sends an analytics event.
        UserInfo.Instance.SaveLessonInGame(UserInfo.eCurrLesson_InGame);

        if ( UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonEnd)
        {
            var tut = DECustomEvent.Instance;
            var field =tut.rootJsonObj.GetField("TutComplete");

            // The field is added only when its string form is empty, so later calls skip it and
            // the event is sent once.
            if (string.IsNullOrEmpty(field.ToString()))
            {
                tut.rootJsonObj.AddField("TutComplete", JSONObject.MakeString("1"));
                DataEyeSDK.Instance.OnEvent("①教学模式完成", null);
            }

        }
    }
    #region VisibilityManager

    /// <summary>
    /// FirstStage forces BlackScreen input. Every listed panel is then activated and the staged
    /// background alpha applied.
    /// </summary>
    void ActiveUsedUI()
    {
        switch (mDialogMode)
        {
        case DIALOG_MODE.FirstStage:
            // info : topPanel Display
            SetInputType(Dialog_InputType.BlackScreen);
            break;

        case DIALOG_MODE.Tut_Main:
            break;
        }

        int i;

        // Activates only what the last style setter listed, since each setter replaces the list.
        for(i = 0; i < listUIComponent_Used.Count; i++)
        {
            listUIComponent_Used[i].gameObject.SetActive(true);

            if(DebugSwitch.LessonLog)
                Debug.Log("BringIn ->" + listUIComponent_Used[i].gameObject.name);
        }

        ActiveBlackScreen();
    }

    void InActiveUsedUI()
    {
        // Clears and hides the bound label before the panels go away.
        if(m_textCurrDesc)
        {
            m_textCurrDesc.text = string.Empty;
            m_textCurrDesc.gameObject.SetActive(false);
        }

        // Resets both speakers so the next full-style line counts as a speaker change.
        m_strCurrNpc = m_strPrevNpc = string.Empty;

        int i;

        for(i = 0; i < listUIComponent_Used.Count; i++)
        {
            listUIComponent_Used[i].SetActive(false);
        }

        // Nil input releases the global input lock and hides the black background.
        SetInputType(Dialog_InputType.Nil);

        // Cleared last, so the loop above deactivates the panels that were listed.
        listUIComponent_Used.Clear();
    }

    #endregion

    /// <summary>
    /// Refreshes the lesson UI in game only, loading the controller lazily the same way Init does.
    /// </summary>
    void UpdateTutorialUI()
    {
        if (UISceneManager.IsInGame)
        {
            if(null == m_LessonCtrl)
            {
                m_LessonCtrl = Singleton<InGameProc>.Instance.m_LessonCtrl;

                if(null == m_LessonCtrl)
                    m_LessonCtrl = PreStart.Instance.LoadLessonCtrl();
            }


            m_LessonCtrl.UpdateTutorialUIState();
        }
    }

    /// <summary>
    /// Example: alpha 0.75 gives a 0.75 black layer with the blue layer hidden; alpha 1 makes both
    /// fully opaque.
    /// </summary>
    void ActiveBlackScreen()
    {
        m_sprBlackBg.alpha = m_fBlackBgAlpha;

        if(m_fBlackBgAlpha == 1f){
            m_sprBlueBg.alpha = 1f;
        }else{
            m_sprBlueBg.alpha = 0f;
        }
    }

    #region JudgeStyle
    /// <summary>
    /// Short overload: Left placement with bSkip false.
    /// </summary>
    void JudgeStyle(Dialog_Style style, Dialog_NpcType npcType)
    {
        JudgeStyle(style, Dialog_ContentPlace.Left, npcType);
    }

    /// <summary>
    /// Three-argument overload: bSkip false.
    /// </summary>
    void JudgeStyle(Dialog_Style style, Dialog_ContentPlace contentPlace, Dialog_NpcType npcType)
    {
        JudgeStyle(style, contentPlace, npcType, false);
    }

    /// <summary>
    /// Set by JudgeStyle, reset to Nil at the start of _Show, and read by SetTut_InGameContent to
    /// spot arrow-text steps.
    /// </summary>
    Dialog_Style _eCurrStyle;
    /// <summary>
    /// 解說:判斷此景要用何種樣式呈現
    /// </summary>
    /// <param name="style"></param>
    /// <param name="contentPlace"></param>
    /// <param name="npcType"></param>
    void JudgeStyle(Dialog_Style style, Dialog_ContentPlace contentPlace, Dialog_NpcType npcType, bool bSkip)
    {
        _eCurrStyle = style;
        // 只有Full要換parent
        if (style == Dialog_Style.Full)
        {
            // Only the Full style parents the background under its panel and hides the float
            // panel; every other style reparents it under mTm.
            m_sprBlackBg.transform.parent = m_panelTypeFull.transform;
            m_panelTypeFloat.gameObject.SetActive(false);
        }
        else
        {
            m_sprBlackBg.transform.parent = mTm;
        }

        switch (style)
        {
        case Dialog_Style.Full:
            // bSkip is passed only to SetDialog_Full.
            SetDialog_Full(contentPlace, npcType, bSkip);
            break;
        case Dialog_Style.Float:
            // Float always receives Vector3.zero, and contentPlace is not passed to any style
            // except Full.
            SetDialog_Float(npcType, Vector3.zero);
            break;
        case Dialog_Style.Warning:
            SetDialog_Warning(npcType);
            break;
        case Dialog_Style.ArrowText:
            SetDialog_ArrowText();
            break;
        }
    }

    void SetDialog_ArrowText()
    {
        // Hides every panel; the text is drawn by Lesson_ArrowText instead.
        InActiveAll();
    }

    /// <summary>
    /// Moves the float panel and then runs ActiveUsedUI, which applies whatever panels and alpha
    /// are staged at that moment.
    /// </summary>
    public void SetFloat_Position(Vector3 vPos)
    {
        m_panelTypeFloat.transform.localPosition = vPos;
        ActiveUsedUI();
    }

    void SetContentPlace(Dialog_ContentPlace place)
    {
        // Empties the label being replaced, so stale text does not stay visible in the other
        // position.
        if (m_textCurrDesc != null)
            m_textCurrDesc.text = string.Empty;

        switch (place)
        {
        // Left and Right share the left label.
        case Dialog_ContentPlace.Left:
        case Dialog_ContentPlace.Right:
            m_textCurrDesc = m_lblLeftContent;
            break;
        case Dialog_ContentPlace.Center:
            m_textCurrDesc = m_lblCenterContent;
            break;
        }
    }

    /// <summary>
    /// Deactivates the background while it is reparented under mTm, then restores its earlier
    /// active state. Afterwards the float, full and warning panels are hidden.
    /// </summary>
    void InActiveAll()
    {
        bool bBgOn = m_sprBlackBg.gameObject.activeSelf;

        m_sprBlackBg.gameObject.SetActive(false);
        m_sprBlackBg.transform.parent = mTm;
        m_sprBlackBg.gameObject.SetActive(bBgOn);

        m_panelTypeFloat.gameObject.SetActive(false);
        m_panelTypeFull.gameObject.SetActive(false);
        m_panelTypeWarning.gameObject.SetActive(false);

    } 

    void SetTypeFull_Bg(bool nilNpc)
    {
        // True gives x = -427, false gives x = -530, with y = 10 in both cases.
        if(nilNpc)
        {
            //预设
            m_sprCenterLeftBg.transform.localPosition = new Vector3(-427f,10f,0);
        }else{
            //默认
            m_sprCenterLeftBg.transform.localPosition = new Vector3(-530f,10f,0);
        }
   }

    /// <summary>
    /// Lists the full panel and binds the label. The NPC face is set one frame later. A speaker
    /// change hides everything and replays _Show after 0.3 s; with the same speaker only the text
    /// changes.
    /// </summary>
    void SetDialog_Full(Dialog_ContentPlace contentPlace, Dialog_NpcType npcType, bool skip)
    {
        if(DebugSwitch.DialogLog)
            Debug.Log("Long->Des:" + contentPlace.ToString() + ".NpcType:" + npcType  + ". skip:"+ skip);

        listUIComponent_Used.Clear();
        listUIComponent_Used.Add(m_panelTypeFull.gameObject);

        SetContentPlace(contentPlace);

        m_lblPress.gameObject.SetActive(true);

        // Deferred by one frame through SetNPCAfter.
        StartCoroutine(SetNPCAfter(contentPlace, npcType));

        if (mDialogMode == DIALOG_MODE.Tut_InGame)
        {
            // Only tutorial mode toggles the summary prefab.
            SetInGameSummaryAnim();
        }

        // Example: a quest line by R followed by one by C differ here, so the panels are hidden
        // and shown again.
        if (m_strPrevNpc != m_strCurrNpc)
        {
            if(DebugSwitch.DialogLog)
                Debug.Log("------NPC切换 :m_strPrevNpc : " + m_strPrevNpc + ", m_strCurrNpc : " + m_strCurrNpc);

            InActiveAll();
            StartCoroutine(_Show(0.3f));
        }
    }

    IEnumerator SetNPCAfter(Dialog_ContentPlace eDescAlign, Dialog_NpcType eNpcType)
    {
        yield return null;  // awake三頭包覆
                            // Awake -> OnEnable -> 提供外界設定 -> start -> npc顯示樣式截圖不會有[Bug]
                            // 故等一個frame, npc顯示的地方讀前面的值

        SetNPC(eDescAlign, eNpcType);
    }

    /// <summary>
    /// Sets the name label to the sprite name, for example NPC04 for WaterMan. The branch depends
    /// on Dialog_NpcType declaration order: Angel_Large and later values show the face sprite, Nil
    /// shows the alternate face, and any other value hides both, narrows the label to 322 and
    /// shifts the background to -427.
    /// </summary>
    void SetNPC(Dialog_ContentPlace eDescAlign, Dialog_NpcType npcType)
    {
        string straName = GetNpcSprName(npcType);

        m_lblNpcName.SetText(straName, true);

        if(!m_lblNpcName.gameObject.activeSelf) m_lblNpcName.gameObject.SetActive(true);

        // npc image
        if ( npcType >= Dialog_NpcType.Angel_Large)
        {
            m_sprNpcFace.spriteName = straName;
            if (!m_sprNpcFace.gameObject.activeSelf) m_sprNpcFace.gameObject.SetActive(true);

            m_sprNpcFace_NL.gameObject.SetActive(false);

            // Npc改變參數
            m_lblLeftContent.width = 422;
            SetTypeFull_Bg(false);

        }
        else if ( npcType == Dialog_NpcType.Nil)
        {
            if (!m_sprNpcFace_NL.gameObject.activeSelf) m_sprNpcFace_NL.gameObject.SetActive(true);

            m_sprNpcFace.gameObject.SetActive(false);

            // Npc改變參數
            m_lblLeftContent.width = 422;
            SetTypeFull_Bg(false);
        }
        else
        {
            m_sprNpcFace_NL.gameObject.SetActive(false);
            m_sprNpcFace.gameObject.SetActive(false);

            // Npc改變參數

            m_lblLeftContent.width = 322;
            SetTypeFull_Bg(true);
        }
    }

    /// <summary>
    /// Nil and unmatched types give an empty name, and both Angel types use NPC01.
    /// </summary>
    string GetNpcSprName( Dialog_NpcType type)
    {
        string strSpriteName = string.Empty;

        switch ( type )
        {
        case Dialog_NpcType.Nil:
            break;
        case Dialog_NpcType.Angel_Large:
            strSpriteName = "NPC01";
            break;
        case Dialog_NpcType.Angel_Small:
            strSpriteName = "NPC01";
            break;
        case Dialog_NpcType.Eva:
            strSpriteName = "NPC02";
            break;
        case Dialog_NpcType.ThunderBro:
            strSpriteName = "NPC03";
            break;
        case Dialog_NpcType.WaterMan:
            strSpriteName = "NPC04";
            break;
        case Dialog_NpcType.BlackHill:
            strSpriteName = "NPC05";
            break;
        case Dialog_NpcType.MaterWang:
            strSpriteName = "NPC06";
            break;
        }

        return strSpriteName;
    }

    /// <summary>
    /// Hides all panels, lists the float panel, sets the face sprite and binds the float label
    /// found by path. The panel itself is activated later by ActiveUsedUI.
    /// </summary>
    void SetDialog_Float(Dialog_NpcType eNpcType, Vector3 worldPos)
    {
        if (DebugSwitch.DialogLog)
            Debug.Log("Short-> eNpcType:" + eNpcType);

        InActiveAll();

        listUIComponent_Used.Clear();
        listUIComponent_Used.Add(m_panelTypeFloat.gameObject);

        Transform tmMainPanel = m_panelTypeFloat.transform;

        string strSpriteName = GetNpcSprName(eNpcType);

        tmMainPanel.FindChild("bg/bg/float_sprNpcFace").GetComponent<UISprite>().spriteName = strSpriteName;

        m_textCurrDesc = tmMainPanel.FindChild("bg/float_lblContent").GetComponent<UILabel>();
    }

    /// <summary>
    /// Warning尚不須param (顯示TW字眼,[numb])
    /// </summary>
    /// <param name="npcType"></param>
    public void SetDialog_Warning(Dialog_NpcType npcType)
    {
        if(DebugSwitch.DialogLog) 
            Debug.Log("Warning Dialog");

        // The InActiveAll call at the end hides this panel again, so it shows once ActiveUsedUI
        // reactivates it from the list.
        m_panelTypeWarning.gameObject.SetActive(true);

        UIAnchor ua = m_panelTypeWarning.transform.FindChild("AnchorC").GetComponent<UIAnchor>();
        Transform tmBG = m_panelTypeWarning.transform.FindChild("AnchorC/bg");

        // Left side: the background starts at x -800 and tweens to 146 over 0.35 s. The right side
        // mirrors this from 800 to -146.
        if (_bWaringLeft)
        {
            ua.side = UIAnchor.Side.TopLeft;

            // tween up
            tmBG.localPosition = new Vector3(-800, -300, 0);
            TweenPosition.Begin(tmBG.gameObject,0.35f,new Vector3(146, -300, 0));
        }
        else
        {
            ua.side = UIAnchor.Side.TopRight;

            // tween up
            tmBG.localPosition = new Vector3(800, -300, 0);
            TweenPosition.Begin(tmBG.gameObject,0.35f,new Vector3(-146, -300, 0));
        }

        // Re-enables the anchor so the new side is applied.
        ua.enabled = true;

        listUIComponent_Used.Clear();
        listUIComponent_Used.Add(m_panelTypeWarning.gameObject);

        Transform tmMainPanel = m_panelTypeWarning.transform;
        // The warning label found by path becomes the text target.
        m_textCurrDesc = tmMainPanel.FindChild("AnchorC/bg/warning_lblContent").GetComponent<UILabel>();

        InActiveAll();
    }


    /// <summary>
    /// Sets up the float panel the same way SetDialog_Float does.
    /// </summary>
    void SetDialog_Info(Dialog_NpcType npcType)
    {
        if (DebugSwitch.DialogLog)
            Debug.Log("Info Dialog-> npcType:" + npcType);

        InActiveAll();

        listUIComponent_Used.Clear();
        listUIComponent_Used.Add( m_panelTypeFloat.gameObject);

        Transform tmMainPanel = m_panelTypeFloat.transform;

        string strSpriteName = GetNpcSprName(npcType);

        tmMainPanel.FindChild("bg/bg/float_sprNpcFace").GetComponent<UISprite>().spriteName = strSpriteName;

        m_textCurrDesc = tmMainPanel.FindChild("bg/float_lblContent").GetComponent<UILabel>();
    }
    #endregion
    /// <summary>
    /// Returns true for the reeling and power-zone Summary steps and the stun ComboSummary and
    /// Summary steps. It reloads the prefab if it has been destroyed, then enables or disables it
    /// through its LessonSummary component.
    /// </summary>
    bool SetInGameSummaryAnim()
    {
        bool result = false;
        switch (UserInfo.eCurrLesson_InGame)
        {
        case UserInfo.LessonInGame.LessonReeling:
            if (UserInfo.eCurrLesson_InGameReeling == UserInfo.LessonInGameReeling.Summary)
            {
                result = true;
            }
            break;
        case UserInfo.LessonInGame.LessonPowerZone:
            if (UserInfo.eCurrLesson_InGamePowerZone == UserInfo.LessonInGamePowerZone.Summary)
            {
                result = true;
            }
            break;
        case UserInfo.LessonInGame.LessonStun:
            if (UserInfo.eCurrLesson_InGameStun == UserInfo.LessonInGameStun.ComboSummary || UserInfo.eCurrLesson_InGameStun == UserInfo.LessonInGameStun.Summary)
            {
                result = true;
            }
            break;
        }

        if (m_goTutSummary == null)
        {
            LoadSummaryObject();
        }

        if (result)
        {
            // References are replaced with the ones LessonSummary exposes before enabling it.
            LessonSummary ltm = m_goTutSummary.GetComponent<LessonSummary>();
            m_tmTutSummary = ltm.mTm;
            m_goTutSummary = ltm.mGo;

            ltm.EnableSummaryObject();

            ltm.mGo.SetActive(true);
        }
        else
        {
            m_goTutSummary.GetComponent<LessonSummary>().DisableSummaryObject();
            m_goTutSummary.SetActive(false);
        }

        return result;
    }

    #region ShowFuncs
    /// <summary>
    /// 離開進入地圖場景第一次顯示劇情
    /// </summary>
    public void Show_FirstStage()
    {
        iDescNum = 1;
        mDialogMode = DIALOG_MODE.FirstStage;
        m_strCurrMapId = MapInfo.currentMap.m_strID;

        FishingKeyValue item = new FishingKeyValue();

        item.m_strID = MapInfo.currentMap.m_strID;

        // Case-insensitive match on map id; a known map skips the intro and sets fishing to Ready.
        foreach (FishingKeyValue kv in UserInfo.Data.m_listFirstEnter)
        {
            if (string.Compare(kv.m_strID, item.m_strID, true) == 0)
            {
                if(DebugSwitch.DialogLog)
                    Debug.Log("Already entered");

                Singleton<InGameProc>.Instance.ChangeFishingState(FISHING_STATE.Ready);
                return;
            }
        }

        // The intro starts before the map is recorded, so only the first call shows it.
        SetNextDesc();
        StartCoroutine(_Show(0.3f));


        // Ends the world-map beginner guide if that guide is the current one.
        if (UserInfo.eBeginnerGuide == UserInfo.BeginnerGuide.WorldMapGuide)
        {
            UserInfo.eBeginnerGuide = UserInfo.BeginnerGuide.GuideEnd;
        }

        UserInfo.Data.m_listFirstEnter.Add(item);
        UserInfo.Save();
        if (DebugSwitch.DialogLog)
            Debug.Log("First enter. map id : " + item.m_strID);
    }

    /// <summary>
    /// 在game play時 呼叫必須將game暫停
    /// ?TW需要在gameplay顯示解說訊息
    /// </summary>
    public void Show_Custom(string strBaseTag, NpcDialogUISytle style)
    {
        if(DebugSwitch.DialogLog)
            Debug.LogError("GamePause. ->Tag:"+ strBaseTag);

        // Tag and style are stored before SetNextDesc reads them for the first line.
        mCustomTag = strBaseTag;
        mCustomStyle = style;

        iDescNum = 1;
        mDialogMode = DIALOG_MODE.CUSTOM;

        SetNextDesc();
        StartCoroutine(_Show(0.3f));
    }


    public void Show_LessonDialog(DIALOG_MODE eMode)
    {
        // Default delay of 0.3 s before the panels show.
        Show_LessonDialog(eMode, 0.3f);
    }

    public void Show_LessonDialog(DIALOG_MODE eMode, float delay)
    {
        mDialogMode     = eMode;
        iDescNum        = 1;

        // The Find and Intro power-zone steps get a 2.1 s first lock; all other steps get 1.4 s.
        if(UserInfo.eCurrLesson_InGamePowerZone == UserInfo.LessonInGamePowerZone.Find ||
            UserInfo.eCurrLesson_InGamePowerZone == UserInfo.LessonInGamePowerZone.Intro )
            m_fInputLockTime = 2.1f;
        else
            m_fInputLockTime = 1.4f;


        // Blocks input from the start, so a tap during the show delay cannot skip the first line.
        mInputBlock     = true;

        // Builds the first line, refreshes the lesson UI, then shows after the delay.
        SetNextDesc();
        UpdateTutorialUI();

        StartCoroutine(_Show(delay));
    }
    #endregion

    IEnumerator _Show(float delay)
    {
        // Clears the style first, so a style set during SetNextDesc is reset before later taps.
        _eCurrStyle = Dialog_Style.Nil;

        // Panels and background alpha apply at once; the flag and base.In follow after the delay.
        ActiveUsedUI();

        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        m_bShowDialog = true;

        // base.In runs only when the view is not already running.
        if(!Running) base.In();
    }

    public override void Out()
    {
        // Runs through PreStart.GoCoroutine rather than this object's StartCoroutine.
        PreStart.GoCoroutine(_Out());
    }

    IEnumerator _Out()
    {
        // Waits one frame, then clears the panels and hands off to the delegate or base.Out.
        yield return null;

        InActiveUsedUI();
        m_bShowDialog = false;

        if (m_delHide != null)
        {
            m_delHide.Invoke();
        }
        else
        {
            base.Out();
        }
    }

    public void AutoOut( float delay)
    {
        // Only schedules a close while running; otherwise it at most logs.
        if (Running)
        {
            PreStart.GoCoroutine(_AutoOut(delay));
        }
        else if(DebugSwitch.DialogLog)
        {
            Debug.Log("Dialog Already InActive");
        }
    }

    IEnumerator _AutoOut(float delay)
    {
        // After the delay, performs the same cleanup and hand-off as _Out.
        yield return new WaitForSeconds(delay);

        InActiveUsedUI();
        m_bShowDialog = false;

        if (m_delHide != null)
        {
            m_delHide.Invoke();
        }
        else
        {
            base.Out();
        }
    }
}
