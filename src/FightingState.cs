/*
 * The fight (FISHING_STATE.Hooking, then Fighting; TutFighting in the lessons; Retry takes the
 * same fish again after a line break). On a hook the fish that bit is set up from its map row
 * (length, HP, pull, speed, gold and exp) and its model loaded into the scene's fish, which
 * takes the fish's animations. Each press of the reel button (Reel) deals the gear's power to
 * the fish (doubled while it is stunned, times the fever rate), reels in line and raises the
 * tension by the fish's pull against the gear; the tension eases off over time while the fish
 * swims away. Presses in the safe tension band make combos (FightingMessage), which fill the
 * stun gauge. The fish is landed when its HP is gone; the line breaks when the tension is full
 * (TensionHigh), slack for too long (TensionLow) or all line is out (MaxLineLength). The fight
 * holds while the fish or the scene is paused (a lesson step, the in-game menu).
 */
using UnityEngine;

public sealed class FightingState : FSMState<FishingState>
{
    const float HOOKING_TIME = 1f;
    const float START_DIST = 20f;
    const float TENSION_EASE = 0.3f;
    const float SAFE_MIN = 0.3f;
    const float SAFE_MAX = 0.8f;
    const float SLACK_RATIO = 0.1f;
    const float SLACK_TIME_MAX = 5f;
    const float STUN_TIME = 3f;
    const int COMBO_STEP = 3;

    InGameProc m_InGameProc;
    float m_fTime;
    float m_fSlackTime;
    float m_fStunTime;
    int m_iCombo;
    bool m_bGroggy;
    TENSION_WARNING_STATE m_eWarning;

    public override void Enter(FishingState fishingState)
    {
        m_InGameProc = InGameProc.Instance;
        m_fTime = 0f;
        m_fSlackTime = 0f;
        m_fStunTime = 0f;
        m_iCombo = 0;
        m_bGroggy = false;
        m_eWarning = TENSION_WARNING_STATE.Idle;

        TargetFishInfo.m_bRetry = m_InGameProc.m_eFishingState == FISHING_STATE.Retry;
        if (!TargetFishInfo.m_bRetry)
        {
            SetFish();
        }
        TargetFishInfo.m_fCurrHP = TargetFishInfo.m_fHP;
        TargetFishInfo.m_fVirtualDist = START_DIST;
        TargetFishInfo.m_fFightingTime = 0f;
        TargetFishInfo.LastLineBreakReason = TargetFishInfo.LineBreakReason.None;
        FightingInfo.Reset();
        EquipUtil.SetEquipInfo();

        EventManager.Notify(UIEvent_Actor.INGAME_MAIN, TargetFishInfo.m_bRetry ? UI_STATE_INGAME.Retry : UI_STATE_INGAME.Hooking);
        m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.Hooking);
        m_InGameProc.m_SoundObject.StopAmbientSound();
        m_InGameProc.m_SoundObject.PlayFightingSound();
        m_InGameProc.m_RodObject.SetRodState(ROD_STATE.Hooking);
        m_InGameProc.m_FishObject.SetFishState(FISH_STATE.BiteLure);
        m_InGameProc.m_FishLineObject.SetLineState(LINE_STATE.Straight);
        m_InGameProc.m_MainCamObject.SetCamState(MAIN_CAM_STATE.FishChase);
        m_InGameProc.SetEquipUIState(EQUIP_UI_STATE.Out);
        m_InGameProc.m_uiInGamePanel.Ready();
        m_InGameProc.SetTensionPanelState(TENSION_PANEL_STATE.BringIn);
        m_InGameProc.m_InGameTension.SetTension(EquipInfo.m_fCurrTensionGage / EquipInfo.m_fTensionQuantity);
    }

    /// <summary>
    /// The fish that bit (TargetFishInfo.currentFish) as its row on the current map gives it.
    /// </summary>
    void SetFish()
    {
        FishData fish = TargetFishInfo.currentFish;
        MapFishData mapFish = MapInfo.currentMap.m_fishes.Find(f => f.m_strFishID == fish.m_strID);
        TargetFishInfo.SetMapFishData(mapFish, TargetFishInfo.m_bNight);

        float fLength = Random.Range(mapFish.m_fFishMinSize, mapFish.m_fFishMaxSize);
        TargetFishInfo.m_fFishLength = fLength;
        TargetFishInfo.m_iFishGrade = fish.m_iRareRate;
        TargetFishInfo.m_fHP = fLength * fish.m_iRareRate * 2000f;
        TargetFishInfo.m_fPower = fLength * fish.m_iRareRate * 150f;
        TargetFishInfo.m_fSpeed = (1 + fish.m_iRareRate) * 0.5f * TargetFishInfo.m_fFleeDistConst;
        TargetFishInfo.m_iFishGold = Mathf.RoundToInt(fish.m_iRareRate * 20f * (1f + TargetFishInfo.m_fSizeRatio));
        TargetFishInfo.m_iFishExp = fish.m_iRareRate * 10;
        TargetFishInfo.m_bBossHit = MapInfo.currentMap.m_strBossFishID == fish.m_strID;
        TargetFishInfo.m_bNewHit = TargetFishInfo.IsNewFish;

        CreateFish.Instance.LoadFish(fish.m_strID, (GameObject goModel) => {
            Transform tmFish = m_InGameProc.m_objFish.transform;
            foreach (Transform tmOld in tmFish)
            {
                Object.Destroy(tmOld.gameObject);
            }
            if (goModel != null)
            {
                goModel.transform.parent = tmFish;
                Singleton<FishAnimation>.Instance.AddFishAnimation(fish.m_strID, m_InGameProc.m_objFish);
            }
        });
    }

    /// <summary>
    /// One turn of the reel (a press of the reel button while the fish is on).
    /// </summary>
    public void Reel()
    {
        if (m_fTime < HOOKING_TIME || IsPaused())
        {
            return;
        }

        bool bStunned = InGameInfo.m_bStunDamaged;
        TargetFishInfo.m_fCurrHP -= EquipInfo.m_fPower * FeverTimeInfo.instance.FeverDamagePercent * (bStunned ? 2f : 1f);
        TargetFishInfo.m_fVirtualDist = Mathf.Max(0f, TargetFishInfo.m_fVirtualDist - EquipInfo.m_fGearRatio);
        if (!bStunned)
        {
            TargetFishInfo.m_fToEquipPower = TargetFishInfo.m_fPower / EquipInfo.m_fPower;
            EquipInfo.m_fCurrTensionGage += EquipInfo.m_fTensionQuantity * (0.05f + 0.15f * TargetFishInfo.m_fToEquipPower);
        }
        m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.Reeling);

        float fRatio = EquipInfo.m_fCurrTensionGage / EquipInfo.m_fTensionQuantity;
        m_iCombo = (fRatio >= SAFE_MIN && fRatio <= SAFE_MAX) ? m_iCombo + 1 : 0;
        int iStep = m_iCombo / COMBO_STEP;
        if (m_iCombo % COMBO_STEP == 0 && iStep >= 1 && iStep <= 5)
        {
            FightingInfo.m_fReelingCombo01 = FightingInfo.m_fReelingCombo02 = FightingInfo.m_fReelingCombo03 =
                FightingInfo.m_fReelingCombo04 = FightingInfo.m_fReelingCombo05 = m_iCombo;
            ShowMessage(FIGHTING_MSG.ReelingCombo01 + (iStep - 1));
        }

        if (!m_bGroggy && TargetFishInfo.m_fCurrHP < TargetFishInfo.m_fHP * 0.25f)
        {
            m_bGroggy = true;
            ShowMessage(FIGHTING_MSG.Groggy);
        }
    }

    void ShowMessage(FIGHTING_MSG eMessage)
    {
        if (UserInfo.LessonEnd)
        {
            m_InGameProc.m_FightingMessage.ShowFightingMessage(eMessage);
        }
        else
        {
            m_InGameProc.m_FightingMessage.ShowTutFightingMessage(eMessage);
        }
    }

    bool IsPaused()
    {
        return !m_InGameProc.m_FishObject.enabled || SceneMgr_InGame.Instance.IsInGamePause;
    }

    public override void Execute(FishingState fishingState)
    {
        if (IsPaused())
        {
            return;
        }

        float fDelta = Time.deltaTime;
        if (m_fTime < HOOKING_TIME)
        {
            m_fTime += fDelta;
            if (m_fTime >= HOOKING_TIME)
            {
                m_InGameProc.m_RodObject.SetRodState(ROD_STATE.Pulling);
                m_InGameProc.m_FishObject.SetFishState(FISH_STATE.Fighting);
                m_InGameProc.m_uiInGamePanel.SetState(REEL_STATE.Active);
                EventManager.Notify(UIEvent_Actor.INGAME_MAIN, UI_STATE_INGAME.Fighting);
                if (UserInfo.LessonEnd)
                {
                    m_InGameProc.ChangeFishingState(FISHING_STATE.Fighting);
                }
            }
            return;
        }

        if (TargetFishInfo.m_fCurrHP <= 0f)
        {
            m_InGameProc.ChangeFishingState(FISHING_STATE.Landing);
            return;
        }

        if (InGameInfo.m_bStunDamaged && (m_fStunTime += fDelta) >= STUN_TIME)
        {
            m_fStunTime = 0f;
            m_InGameProc.SetTutStunDamage(0f);
        }

        TargetFishInfo.m_fFightingTime += fDelta;
        TargetFishInfo.m_fVirtualDist += TargetFishInfo.m_fSpeed * fDelta;
        EquipInfo.m_fCurrTensionGage = Mathf.Max(0f, EquipInfo.m_fCurrTensionGage - EquipInfo.m_fTensionQuantity * TENSION_EASE * fDelta);
        float fRatio = EquipInfo.m_fCurrTensionGage / EquipInfo.m_fTensionQuantity;
        EquipInfo.m_fCurrTensionRatio = fRatio;
        m_InGameProc.m_InGameTension.SetTension(fRatio);

        TENSION_WARNING_STATE eWarning = fRatio > SAFE_MAX ? TENSION_WARNING_STATE.High : fRatio < SLACK_RATIO ? TENSION_WARNING_STATE.Low : TENSION_WARNING_STATE.Safe;
        if (eWarning != m_eWarning)
        {
            m_eWarning = eWarning;
            m_InGameProc.SetTensionWarnState(eWarning);
        }

        m_fSlackTime = fRatio < SLACK_RATIO ? m_fSlackTime + fDelta : 0f;
        if (fRatio >= 1f)
        {
            LineBreak(TargetFishInfo.LineBreakReason.TensionHigh);
        }
        else if (m_fSlackTime > SLACK_TIME_MAX)
        {
            LineBreak(TargetFishInfo.LineBreakReason.TensionLow);
        }
        else if (TargetFishInfo.m_fVirtualDist > EquipInfo.m_fTotalLineLength)
        {
            LineBreak(TargetFishInfo.LineBreakReason.MaxLineLength);
        }
    }

    void LineBreak(TargetFishInfo.LineBreakReason eReason)
    {
        TargetFishInfo.LastLineBreakReason = eReason;
        m_InGameProc.ChangeFishingState(FISHING_STATE.LineBreaking);
    }
}
