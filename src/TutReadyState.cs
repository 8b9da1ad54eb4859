/*
 * Tutorial ready state of the fishing state machine. Enter resets the rod, lure, line, camera,
 * fish, fight data and UI to their ready states, then shows the lesson dialog that matches the
 * current in-game lesson. Dialog steps chain through m_npcDialog.m_delHide: each hide callback
 * advances lesson progress and shows the next dialog, and it clears itself when its chain ends.
 * Execute moves to the Casting state once the rod reports Casting. After the stun lesson's reward
 * step, the tutorial is marked finished and the scene changes to the main UI.
 */
using UnityEngine;
public sealed class TutReadyState : FSMState<FishingState>
{
    /// <summary>
    /// Set in Enter and used by Execute and the dialog callbacks, so Enter must run first.
    /// </summary>
    private InGameProc m_InGameProc = null;

	public TutReadyState ()
	{
		if(DebugSwitch.bOn) Debug.Log("TutReadyState Constructor");
	}

    public override void Enter(FishingState fishingState)
    {
        EventManager.Notify(UIEvent_Actor.INGAME_MAIN, UI_STATE_INGAME.Idle);
        if(DebugSwitch.bOn) Debug.Log("TutReadyState Enter");

        FishingManager.eFishingState = FISHING_STATE.TutReady;

        m_InGameProc = InGameProc.Instance;

        m_InGameProc.StopFightingSound();
        m_InGameProc.PlayAmbientSound();

		m_InGameProc.m_RodObject.SetRodState(ROD_STATE.Ready);
		m_InGameProc.m_LureObject.SetLureState(LURE_STATE.Ready);
		m_InGameProc.m_FishLineObject.SetLineState(LINE_STATE.Ready);
		m_InGameProc.m_MainCamObject.SetCamState(MAIN_CAM_STATE.Ready);
		m_InGameProc.ActiveEquipment(true);

		// The fish object may be absent, so it is reset only when present.
		if (m_InGameProc.m_FishObject) m_InGameProc.m_FishObject.SetFishState(FISH_STATE.Ready);

		FightingInfo.Reset();

		m_InGameProc.ActiveDOF(false);
		m_InGameProc.ActiveWaterRipple(false, null);
		m_InGameProc.SetTensionWarnState(TENSION_WARNING_STATE.Safe);
		m_InGameProc.SetTensionPanelState(TENSION_PANEL_STATE.Dismiss);
		m_InGameProc.m_InGameTension.SetStunDamageState(STUN_DAMAGE_STATE.Idle);
        m_InGameProc.SetEquipUIState(EQUIP_UI_STATE.In);
        ViewInner_EquipQuest.Refresh();

		// Runs last, so the lesson dialog opens over an already reset ready scene.
		TutEnter();
    }

    /// <summary>
    /// The casting lesson shows the reel pointer instead of the ready-to-cast state. The stun and
    /// direction controls are hidden in every lesson.
    /// </summary>
    private void SetInGamePanelReady()
    {
        m_InGameProc.m_uiInGamePanel.Ready();
        
        if (UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonCasting)
        {
            m_InGameProc.m_uiInGamePanel.SetState(REEL_STATE.Pointer_Show);
        }
        else 
        {
            m_InGameProc.m_uiInGamePanel.SetState(REEL_STATE.ReadyToCast);
        }
        
        m_InGameProc.ActiveInGamePanel(true);

        m_InGameProc.ShowUI(MAIN_PANEL_CTRL.StunDir, false);
        m_InGameProc.ShowUI(MAIN_PANEL_CTRL.LeftDir, false);
        m_InGameProc.ShowUI(MAIN_PANEL_CTRL.RightDir, false);
    }

    private void TutEnter()
    {
        // Stops here after the tutorial ends, so no panel or dialog is shown.
        if (UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonEnd)
        {
            return;
        }

        SetInGamePanelReady();

        m_InGameProc.InitNpcDialog();
        
        switch (UserInfo.eCurrLesson_InGame)
        {
            case UserInfo.LessonInGame.LessonCasting:
                m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
                // Two steps: the first hide sets the casting sub-lesson and shows the next dialog,
                // and clearing the handler makes the second hide end the chain.
                m_InGameProc.m_npcDialog.m_delHide = delegate
                {
                    UserInfo.eCurrLesson_InGameCasting = UserInfo.LessonInGameCasting.Casting; //다음 강습 던지기
                    m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
                    m_InGameProc.m_npcDialog.m_delHide = null;
                };
                break;
            case UserInfo.LessonInGame.LessonReeling:
                // Shows a dialog only once the reeling sub-lesson is Complete; otherwise nothing
                // is shown.
                if (UserInfo.eCurrLesson_InGameReeling == UserInfo.LessonInGameReeling.Complete)
                {
                    m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
                    m_InGameProc.m_npcDialog.m_delHide = delegate
                    {
                        m_InGameProc.m_npcDialog.GoNext(); //다음 강습 파워존
                        m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
                        m_InGameProc.m_npcDialog.m_delHide = null;
                    };
                }
                break;
            case UserInfo.LessonInGame.LessonPowerZone:
                if (UserInfo.eCurrLesson_InGamePowerZone == UserInfo.LessonInGamePowerZone.Fighting)
                {
                    m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
                }
                break;
            case UserInfo.LessonInGame.LessonStun:
                if (UserInfo.eCurrLesson_InGameStun == UserInfo.LessonInGameStun.Complete)
                {
                    m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
                    // The first hide sets Reward and shows the dialog again with the handler still
                    // set. The second hide sees Reward, clears the handler and requests the
                    // reward.
                    m_InGameProc.m_npcDialog.m_delHide = delegate
                    {
                        if (UserInfo.eCurrLesson_InGameStun == UserInfo.LessonInGameStun.Reward)
                        {
                            m_InGameProc.m_npcDialog.m_delHide = null;
                            RequestLessonCompleteReward();
                        }
                        else
                        {
                            UserInfo.eCurrLesson_InGameStun = UserInfo.LessonInGameStun.Reward; //다음 강습 보상
                            m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
                        }
                        
                    };
                }
                break;
        }
    }

    /// <summary>
    /// Checked on each tick; once the rod reports Casting, control passes to the Casting state.
    /// </summary>
    public override void Execute(FishingState fishingState)
    {
        if (m_InGameProc.m_RodObject.GetRodState() == ROD_STATE.Casting)
        {
            m_InGameProc.ChangeFishingState(FISHING_STATE.Casting);
        }
    }

	public override void Exit(FishingState fishingState)
	{

    }

    /// <summary>
    /// LessonEnd is set before the save, so the stored tutorial progress is already finished. The
    /// final hide sets the stun lesson to Max, starts the world map guide, calls
    /// ViewMask.Instance.LockSecond(0.2f) and switches to UI_Main.
    /// </summary>
    private void RequestLessonCompleteReward()
    {
        if(DebugSwitch.bOn) Debug.Log("Success reward");

        UserInfo.eCurrLesson_InGame = UserInfo.LessonInGame.LessonEnd;
        m_InGameProc.m_npcDialog.SaveCurrentInGameTutorial();
        m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
        
        m_InGameProc.m_npcDialog.m_delHide = delegate
        {
            m_InGameProc.m_npcDialog.m_delHide = null;
            UserInfo.eCurrLesson_InGameStun = UserInfo.LessonInGameStun.Max;
            UserInfo.eBeginnerGuide = UserInfo.BeginnerGuide.WorldMapGuide;
            ViewMask.Instance.LockSecond(0.2f);
            UISceneManager.Instance.ChangeScene(SCENEType.UI_Main);
        };
    }
}
