/*
 * The cast and the wait for a bite (FISHING_STATE.Casting, then Waiting). Gear worn down to 0
 * stops the cast with the casting-fail popup, which goes back to Ready when it closes; else the
 * cast takes one use of the rod and, after the tutorial, the map's casting energy (too little
 * opens the energy shop), and asks which fish will bite (MsgManager.RequestFish). The camera
 * looks up into the sky's lens flare until the lure lands, after a second; the fish bites 2 to 5
 * seconds later (Hooking). In the lessons the cast moves the lesson on (see Enter).
 */
using UnityEngine;

public sealed class CastingState : FSMState<FishingState>
{
    const float LURE_LAND_TIME = 1f;

    InGameProc m_InGameProc;
    float m_fTime;
    float m_fBiteTime;

    public override void Enter(FishingState fishingState)
    {
        m_InGameProc = InGameProc.Instance;
        m_fTime = 0f;
        m_fBiteTime = -1f;

        FishingEquipment equip = UserInfo.Data.m_equipment;
        bool bRodFail = IsWornOut(equip.m_nRodUID);
        bool bReelFail = IsWornOut(equip.m_nReelUID);
        bool bLineFail = IsWornOut(equip.m_nLineUID);
        bool bLureFail = IsWornOut(equip.m_nLureUID);
        if (bRodFail || bReelFail || bLineFail || bLureFail)
        {
            ViewTiny_CastingFail view = ViewTiny_CastingFail.Instance;
            view.m_rod_fail = bRodFail;
            view.m_reel_fail = bReelFail;
            view.m_line_fail = bLineFail;
            view.m_lure_fail = bLureFail;
            view.m_delegateCallBack = () => m_InGameProc.ChangeFishingState(FISHING_STATE.Ready);
            return;
        }

        if (UserInfo.LessonEnd && !Singleton<MsgManager>.Instance.AddEnergy("抛竿", -MapInfo.currentMap.m_iRequiresCastingEnergy))
        {
            Singleton<UIBuyManager>.Instance.ShowChargeUI(BuyType.Energy);
            m_InGameProc.ChangeFishingState(FISHING_STATE.Ready);
            return;
        }
        m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.DecEnergy);

        FishingItem rod = UserInfo.Instance.GetItem(equip.m_nRodUID);
        UserInfo.Instance.SetItemCount(rod.m_nItemUID, rod.m_iCount - 1);
        UI_InGame.Instance.RefreshEquip();

        EventManager.Notify(UIEvent_Actor.INGAME_MAIN, UI_STATE_INGAME.Casting);

        // A lesson's cast: the casting lesson's Complete step (which saves it) ends it and the
        // power-zone lesson shows its Casting step, or ends once its fish is in (Fighting).
        m_InGameProc.NextLessonStepAt(UserInfo.LessonInGameCasting.Casting, UserInfo.LessonInGamePowerZone.Start);
        if (UserInfo.IsLessonStep(UserInfo.LessonInGameCasting.Complete, UserInfo.LessonInGamePowerZone.Fighting))
        {
            m_InGameProc.m_npcDialog.GoNext();
        }

        m_InGameProc.SetEquipUIState(EQUIP_UI_STATE.Out);
        m_InGameProc.m_LureObject.SetLureState(LURE_STATE.Casting);
        m_InGameProc.m_FishLineObject.SetLineState(LINE_STATE.Curve);
        m_InGameProc.m_MainCamObject.SetCamState(MAIN_CAM_STATE.CastLookUp);
        UI_InGame.Instance.m_LensEffect.SetLensEffState(LENS_EFF_STATE.StartLensEffect);
        m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.RodCasting);

        Singleton<MsgManager>.Instance.RequestFish((FishingResFish res) => {
            TargetFishInfo.m_strFishID = res.m_strFishID;
            m_fBiteTime = LURE_LAND_TIME + Random.Range(2f, 5f);
        });
    }

    public override void Execute(FishingState fishingState)
    {
        if (m_fBiteTime < 0f)
        {
            return;
        }

        float fLast = m_fTime;
        m_fTime += Time.deltaTime;

        if (fLast < LURE_LAND_TIME && m_fTime >= LURE_LAND_TIME)
        {
            m_InGameProc.m_RodObject.SetRodState(ROD_STATE.Waiting);
            m_InGameProc.m_LureObject.SetLureState(LURE_STATE.Waiting);
            m_InGameProc.m_MainCamObject.SetCamState(MAIN_CAM_STATE.Waiting);
            UI_InGame.Instance.m_LensEffect.SetLensEffState(LENS_EFF_STATE.EndLensEffect);
            m_InGameProc.m_uiInGamePanel.SetState(REEL_STATE.WaitHook);
            m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.LureFallInto);
            EventManager.Notify(UIEvent_Actor.INGAME_MAIN, UI_STATE_INGAME.Waiting);
            m_InGameProc.ChangeFishingState(FISHING_STATE.Waiting);
        }
        else if (m_fTime >= m_fBiteTime)
        {
            m_InGameProc.ChangeFishingState(FISHING_STATE.Hooking);
        }
    }

    /// <summary>
    /// A part counts as worn out when it is not owned or has no uses left.
    /// </summary>
    static bool IsWornOut(long nUID)
    {
        FishingItem item = UserInfo.Instance.GetItem(nUID);
        return item == null || item.m_iCount <= 0;
    }
}
