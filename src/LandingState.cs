/*
 * A landed fish (FISHING_STATE.Landing; TutLanding in the lessons). The fish goes into the
 * player's record (the fish reward request, which also counts it for the quests), its gold and
 * exp are given, it is put into the main aquarium (or the first with room), and it adds to the
 * fever gauge: the fifth fish starts a minute of fever, when the gear deals double damage. The
 * result (name, length, gold) shows for three seconds, then fishing is ready again (TutReady
 * in the lessons).
 */
using System;
using UnityEngine;

public sealed class LandingState : FSMState<FishingState>
{
    const float SHOW_TIME = 3f;
    const int FEVER_AMOUNT = 5;
    const double FEVER_KEEP_SEC = 60;
    const float FEVER_DAMAGE = 2f;

    InGameProc m_InGameProc;
    float m_fTime;

    public override void Enter(FishingState fishingState)
    {
        m_InGameProc = InGameProc.Instance;
        m_fTime = 0f;

        EventManager.Notify(UIEvent_Actor.INGAME_MAIN, UI_STATE_INGAME.Success);
        m_InGameProc.StopFightingSound();
        m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.LandingFish001);
        m_InGameProc.m_RodObject.SetRodState(ROD_STATE.Landing);
        m_InGameProc.m_FishObject.SetFishState(FISH_STATE.Landing);
        m_InGameProc.m_FishLineObject.SetLineState(LINE_STATE.Landing);
        m_InGameProc.m_MainCamObject.SetCamState(MAIN_CAM_STATE.Landing);
        m_InGameProc.SetTensionPanelState(TENSION_PANEL_STATE.Dismiss);
        m_InGameProc.SetTensionWarnState(TENSION_WARNING_STATE.Dismiss);

        string strFishID = TargetFishInfo.currentFish.m_strID;
        float fLength = TargetFishInfo.m_fFishLength;

        FishingReqFishReward req = new FishingReqFishReward();
        req.m_strFishID = strFishID;
        req.m_fFishLength = fLength;
        PhantomOfService.Instance.SendRequest(req, (FishingResFishReward res) => { });

        MsgManager msg = Singleton<MsgManager>.Instance;
        msg.AddGold("钓鱼", TargetFishInfo.m_iFishGold);
        msg.AddExp(TargetFishInfo.m_iFishExp);

        string strAquaID = msg.GetPutAquaID();
        if (strAquaID != string.Empty)
        {
            FishingAquaFish aquaFish = new FishingAquaFish();
            aquaFish.m_strFishID = strFishID;
            aquaFish.m_fFishLength = fLength;
            msg.RequesetPutAqua(strAquaID, aquaFish);
            m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.AddAquarium);
        }

        FeverTimeInfo fever = FeverTimeInfo.instance;
        if (!fever.isActive())
        {
            fever.SetFeverInfo(DateTime.Now, DateTime.Today.AddDays(1), FEVER_KEEP_SEC, Mathf.Min(fever.m_iCurAmount + 1, FEVER_AMOUNT), FEVER_AMOUNT, 0);
            if (fever.ActiveFever())
            {
                fever.m_fDamagePercent = FEVER_DAMAGE;
                fever.SetFeverInfo(DateTime.Now, fever.m_ResetDate, FEVER_KEEP_SEC, FEVER_AMOUNT, FEVER_AMOUNT, 1);
                m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.Fishing_FEVER);
            }
        }

        GameObject goResult = UI_InGame.Instance.m_goLandingResult;
        TCommonFunc.SetLabelText(goResult, "lblName", strFishID);
        TCommonFunc.SetLabelText(goResult, "lblLength", LocalizationFish.GetLengthOfFish(fLength), false);
        TCommonFunc.SetLabelText(goResult, "lblGold", "+" + TargetFishInfo.m_iFishGold, false);
        goResult.SetActive(true);

        UserInfo.CheckQuestCompleteAndShow();

        // A lesson's fish is in: TutReadyState takes the lesson on from these steps.
        if (UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonReeling)
        {
            UserInfo.eCurrLesson_InGameReeling = UserInfo.LessonInGameReeling.Complete;
        }
        m_InGameProc.NextLessonStepAt(UserInfo.LessonInGamePowerZone.Success01);
        if (UserInfo.IsLessonStep(UserInfo.LessonInGameStun.Reeling, UserInfo.LessonInGameStun.ReelingOK))
        {
            UserInfo.eCurrLesson_InGameStun = UserInfo.LessonInGameStun.Complete;
        }
    }

    public override void Execute(FishingState fishingState)
    {
        m_fTime += Time.deltaTime;
        if (m_fTime >= SHOW_TIME)
        {
            m_InGameProc.ChangeFishingState(UserInfo.LessonEnd ? FISHING_STATE.Ready : FISHING_STATE.TutReady);
        }
    }

    public override void Exit(FishingState fishingState)
    {
        UI_InGame.Instance.m_goLandingResult.SetActive(false);
    }
}
