/*
 * A line break (FISHING_STATE.LineBreaking, TargetFishInfo.LastLineBreakReason says why): the
 * fight ends with the snap, the line-break mark shows, and after a second the landing-failure
 * popup (ViewInGame_FailV2.GoOn) opens; it quits to Ready or retries the fish.
 */
using UnityEngine;

public sealed class LineBreakingState : FSMState<FishingState>
{
    const float NOTI_TIME = 1f;

    InGameProc m_InGameProc;
    float m_fTime;

    public override void Enter(FishingState fishingState)
    {
        m_InGameProc = InGameProc.Instance;
        m_fTime = 0f;

        EventManager.Notify(UIEvent_Actor.INGAME_MAIN, UI_STATE_INGAME.Fail);
        m_InGameProc.StopFightingSound();
        m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.LineSnapped);
        m_InGameProc.m_RodObject.SetRodState(ROD_STATE.LineBreaking);
        m_InGameProc.m_FishObject.SetFishState(FISH_STATE.LineBreaking);
        m_InGameProc.m_FishLineObject.SetLineState(LINE_STATE.LineBreaking);
        m_InGameProc.SetTensionPanelState(TENSION_PANEL_STATE.Dismiss);
        m_InGameProc.SetTensionWarnState(TENSION_WARNING_STATE.Dismiss);
        m_InGameProc.ShowUI(MAIN_PANEL_CTRL.LineBreak, true);
    }

    public override void Execute(FishingState fishingState)
    {
        if (m_fTime < NOTI_TIME && (m_fTime += Time.deltaTime) >= NOTI_TIME)
        {
            m_InGameProc.ChangeFishingState(FISHING_STATE.LineBreakingNoti);
            (IView_Tiny.InstantiateIt("ViewInGame_FailV2") as ViewInGame_FailV2).GoOn();
        }
    }
}
