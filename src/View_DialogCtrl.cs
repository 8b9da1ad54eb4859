/*
 * Hosts the NPC dialog as a lazily created singleton view and runs each dialog request through a
 * coroutine. Every ShowDialog_ method starts a coroutine that waits one frame, loads the dialog
 * prefab on first use, initializes it, and points its hide callback at Out. It then shows the
 * requested content, plays a pop-up sound and, after another frame, enters the view unless the
 * view is already running. Out hides the dialog, runs a one-shot ActHide callback and leaves the
 * view on the next frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class View_DialogCtrl : IViewInner
{
    // /////////////////////////////////////////////////////
    // /////////////////////////////////////////////////////
    // static 
    // /////////////////////////////////////////////////////

    private static View_DialogCtrl _instance;

    // /////////////////////////////////////////////////////

    public static View_DialogCtrl Instance
    {
        // Creates the view by name when no instance exists. _instance is assigned only in Awake,
        // so the getter relies on InstantiateIt having run Awake before it returns.
        get
        {
            if (!_instance)
                IViewInner.InstantiateIt("View_DialogCtrl");

            return _instance;
        }
    }

    public System.Action ActHide;

    ViewTiny_Dialog m_npcDialog;

    // /////////////////////////////////////////////////////
    public ViewTiny_Dialog NPCDialog
    {
        get { return m_npcDialog; }
    }
    // inherit
    // /////////////////////////////////////////////////////

    protected override void Awake()
    {
        base.Awake();
        _instance = this;
    }
    public override void Out()
    {
        StartCoroutine(_Out());
    }
    
    IEnumerator _Out()
    {

        // The dialog is moved far along z rather than destroyed, so LoadDialog reuses it next
        // time. Its hide callback is cleared, and two main UI elements are made active again.
        if(m_npcDialog != null)
        {
            m_npcDialog.m_delHide = null;
            m_npcDialog.mTm.localPosition = new Vector3(0, 0, 9999);
            UI_Main.Instance.m_btnKeFu.gameObject.SetActive(true);
            UI_Main.Instance.m_goArrow.SetActive(true);
        }

        // ActHide runs at most once per Out because it is cleared right after the call, so it must
        // be set again before each dialog that needs it.
        if (ActHide != null)
        {
            ActHide();
            ActHide = null;
        }
        yield return null;

        base.Out();
    }
    // /////////////////////////////////////////////////////

    public void SaveCurrentInGameTutorial()
    {
        // Needs a dialog already loaded by one of the ShowDialog_ coroutines; before that,
        // m_npcDialog is null.
        m_npcDialog.SaveCurrentInGameTutorial();
    }


    // /////////////////////////////////////////////////////
    void LoadDialog()
    {
        if( m_npcDialog == null )
        {
            GameObject prefab_npcDialog = GameObject.Instantiate(Resources.Load("UI/ITiny/NPC_Dialog")) as GameObject;
            m_npcDialog = prefab_npcDialog.GetComponent<ViewTiny_Dialog>();
            m_npcDialog.SetParent((Transform)null);
            m_npcDialog.name = "NPCDialog(Ctrl)";
        }
    }

    /// <summary>
    /// Advances the dialog only while the in-game lesson state is LessonStart; in any other state
    /// the call does nothing. Like SaveCurrentInGameTutorial, it needs the dialog to be loaded
    /// already.
    /// </summary>
    public void JudgeNextState()
    {
        if (UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonStart)
        {
            m_npcDialog.GoNext();
        }
    }



    /// for first stage 
    /// 
    public void ShowDialog_FirstStage()
    {
        StartCoroutine( _ShowDialog_FirstStage() );
    }

    public void ShowDialog_Tutorial(DIALOG_MODE eMode)
    {
        if (DebugSwitch.LessonLog)
        {
            Debug.Log("Tut DIALOG_MODE :" + eMode);
        }

        StartCoroutine(_ShowDialog_Tutorial(eMode));
    }

    public void ShowDialog_Linking(string strQuestId, bool bPre)
    {
        StartCoroutine(_ShowDialog_Link(strQuestId, bPre));
    }


    public void ShowDialog_Custom(string strBaseTag, NpcDialogUISytle style)
    {
        StartCoroutine(_ShowDialog_Custom(strBaseTag, style));
    }

    
    IEnumerator _ShowDialog_FirstStage()
    {
        yield return null;

        LoadDialog();
        m_npcDialog.Init();

        m_npcDialog.m_delHide = Out;
        m_npcDialog.Show_FirstStage();

        SoundManager.Instance.PlayUISound(UI_SOUND.BtnPopUp);

        yield return null;

        // Skips base.In when the view is already running, so a request that arrives while the view
        // is open reuses it instead of entering again.
        if (Running == false)
        {
            base.In();
        }
    }


    IEnumerator _ShowDialog_Tutorial(DIALOG_MODE eMode)
    {
        yield return null;

        LoadDialog();
        m_npcDialog.Init();

        m_npcDialog.m_delHide = Out;
        m_npcDialog.Show_LessonDialog(eMode);

        SoundManager.Instance.PlayUISound(UI_SOUND.BtnPopUp);

        yield return null;

        if (Running == false)
        {
            base.In();
        }
    }



    IEnumerator _ShowDialog_Link(string strQuestId, bool bPre)
    {
        yield return null;

        LoadDialog();
        m_npcDialog.Init();

        m_npcDialog.m_delHide = Out;
        m_npcDialog.Show_Link(strQuestId, bPre);

        SoundManager.Instance.PlayUISound(UI_SOUND.BtnPopUp);

        yield return null;

        if (Running == false)
        {
            base.In();
        }
    }

    IEnumerator _ShowDialog_Custom(string strBaseTag, NpcDialogUISytle style)
    {
        yield return null;

        LoadDialog();
        m_npcDialog.Init();

        m_npcDialog.m_delHide = Out;
        m_npcDialog.Show_Custom(strBaseTag, style);

        SoundManager.Instance.PlayUISound(UI_SOUND.BtnPopUp);

        yield return null;

        if (Running == false)
        {
            base.In();
        }
    }

    string GetNpcNameByType(int idx)
    {
        string[] npcName = new string[] { "NPC01", "NPC02", "NPC03", "NPC04", "NPC05", "NPC06" };

        // Negative indices are clamped to 0, so -3 gives "NPC01" and 2 gives "NPC03". Indices
        // above 5 throw IndexOutOfRangeException.
        if (idx < 0)
            idx = 0;

        return npcName[idx];
    }
}
