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
 * holds while the fish or the scene is paused (a lesson step, the in-game menu) or a lesson page
 * waits for a tap (InGameData.bInputLock). In the lessons the line holds, the fish is landed
 * only once its lesson's fight has come (the reeling lesson's fight, the power zone's success,
 * the stunned fish), and the bite, the pages, the presses, the tension, the combos and the stun
 * move the lesson's steps on (InGameProc.NextLessonStepAt).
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

        if (!UserInfo.LessonEnd)
        {
            // A lesson's bite: the power-zone lesson's Find step (its fish's state is shown after
            // it), else the reeling or stun lesson's first page; the pages go on with a tap.
            if (m_InGameProc.NextLessonStepAt(UserInfo.LessonInGamePowerZone.Casting))
            {
                Lesson_ArrowText.Instance.Hide();
                m_InGameProc.m_LessonCtrl.PlayFishInfoAnimation();
            }
            else
            {
                m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
            }
            m_InGameProc.m_npcDialog.m_delHide = delegate
            {
                m_InGameProc.NextLessonStepAt(UserInfo.LessonInGameReeling.Summary, UserInfo.LessonInGamePowerZone.Find,
                    UserInfo.LessonInGameStun.ComboSummary, UserInfo.LessonInGameStun.Summary, UserInfo.LessonInGameStun.StunGageReady);
            };
        }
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
            // The stun lesson's full gauge is used with a press (Use).
            if (UserInfo.IsLessonStep(UserInfo.LessonInGameStun.Use))
            {
                m_InGameProc.m_InGameFishingInfo.ShowFishState(FIGHTING_LOOPSTATE.StunCycle);
            }
            return;
        }

        // The reeling lesson's presses before its fight (Start) do the fish no harm.
        bool bStunned = InGameInfo.m_bStunDamaged;
        if (!m_InGameProc.NextLessonStepAt(UserInfo.LessonInGameReeling.Start) &&
            !UserInfo.IsLessonStep(UserInfo.LessonInGameReeling.ReelPressOn, UserInfo.LessonInGameReeling.ReelPressOff))
        {
            TargetFishInfo.m_fCurrHP -= EquipInfo.m_fPower * FeverTimeInfo.instance.FeverDamagePercent * (bStunned ? 2f : 1f);
        }
        if (!UserInfo.LessonEnd && !UserInfo.IsLessonStep(UserInfo.LessonInGameReeling.Fighting, UserInfo.LessonInGameReeling.HighTension,
                UserInfo.LessonInGameReeling.LowTension, UserInfo.LessonInGameReeling.Complete, UserInfo.LessonInGamePowerZone.Success01,
                UserInfo.LessonInGameStun.Reeling, UserInfo.LessonInGameStun.ReelingOK))
        {
            TargetFishInfo.m_fCurrHP = Mathf.Max(TargetFishInfo.m_fCurrHP, 1f);
        }
        TargetFishInfo.m_fVirtualDist = Mathf.Max(0f, TargetFishInfo.m_fVirtualDist - EquipInfo.m_fGearRatio);
        if (!bStunned)
        {
            TargetFishInfo.m_fToEquipPower = TargetFishInfo.m_fPower / EquipInfo.m_fPower;
            EquipInfo.m_fCurrTensionGage += EquipInfo.m_fTensionQuantity * (0.05f + 0.15f * TargetFishInfo.m_fToEquipPower);
        }
        m_InGameProc.PlayEffectSound(INGAME_EFFECT_SOUND.Reeling);

        float fRatio = EquipInfo.m_fCurrTensionGage / EquipInfo.m_fTensionQuantity;
        if (fRatio > SAFE_MAX)
        {
            ShowMessage(FIGHTING_MSG.OverTensionGage);
            m_InGameProc.NextLessonStepAt(UserInfo.LessonInGamePowerZone.PreExPowerZone1);
        }
        m_iCombo = (fRatio >= SAFE_MIN && fRatio <= SAFE_MAX) ? m_iCombo + 1 : 0;
        int iStep = m_iCombo / COMBO_STEP;
        if (m_iCombo % COMBO_STEP == 0 && iStep >= 1 && iStep <= 5)
        {
            FightingInfo.m_fReelingCombo01 = FightingInfo.m_fReelingCombo02 = FightingInfo.m_fReelingCombo03 =
                FightingInfo.m_fReelingCombo04 = FightingInfo.m_fReelingCombo05 = m_iCombo;
            ShowMessage(FIGHTING_MSG.ReelingCombo01 + (iStep - 1));
            m_InGameProc.NextLessonStepAt(UserInfo.LessonInGameStun.InduceCombo, UserInfo.LessonInGameStun.FirstCombo,
                UserInfo.LessonInGameStun.Combo, UserInfo.LessonInGameStun.PreRealFighting);
        }

        if (!m_bGroggy && TargetFishInfo.m_fCurrHP < TargetFishInfo.m_fHP * 0.25f)
        {
            m_bGroggy = true;
            ShowMessage(FIGHTING_MSG.Groggy);
        }

        // The stun lesson's gauge is full: its fish waits for a press to use it.
        if (!bStunned && InGameInfo.m_bStunDamaged && m_InGameProc.NextLessonStepAt(UserInfo.LessonInGameStun.RealFighting))
        {
            m_InGameProc.m_FishObject.Pause();
            m_InGameProc.m_LessonCtrl.PlayFishInfoAnimation();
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
        return !m_InGameProc.m_FishObject.enabled || SceneMgr_InGame.Instance.IsInGamePause || InGameData.bInputLock;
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
                m_InGameProc.m_InGameFishingInfo.ShowFishState(FIGHTING_LOOPSTATE.Fighting1StepCycle);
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
            m_InGameProc.NextLessonStepAt(UserInfo.LessonInGameStun.Reeling);
        }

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

            // The lesson steps the tension moves on: the reeling lesson's press into high tension
            // and off it, then the warnings of its fight; the power-zone lesson's way into the
            // power zone and back from over it.
            if (eWarning == TENSION_WARNING_STATE.High)
            {
                m_InGameProc.NextLessonStepAt(UserInfo.LessonInGameReeling.ReelPressOn, UserInfo.LessonInGamePowerZone.PostSummary);
                ShowReelingWarning(UserInfo.LessonInGameReeling.HighTension);
            }
            else if (eWarning == TENSION_WARNING_STATE.Low)
            {
                ShowReelingWarning(UserInfo.LessonInGameReeling.LowTension);
            }
            else
            {
                m_InGameProc.NextLessonStepAt(UserInfo.LessonInGameReeling.ReelPressOff, UserInfo.LessonInGamePowerZone.ExPowerZone);
                ShowReelingWarning(UserInfo.LessonInGameReeling.Fighting);
            }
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

    /// <summary>
    /// The reeling lesson's fight warns of high and low tension, and goes back to the fight when
    /// the tension is safe again.
    /// </summary>
    void ShowReelingWarning(UserInfo.LessonInGameReeling eStep)
    {
        if (UserInfo.IsLessonStep(UserInfo.LessonInGameReeling.Fighting, UserInfo.LessonInGameReeling.HighTension, UserInfo.LessonInGameReeling.LowTension))
        {
            UserInfo.eCurrLesson_InGameReeling = eStep;
            m_InGameProc.m_npcDialog.Show_LessonDialog(DIALOG_MODE.Tut_InGame);
        }
    }

    void LineBreak(TargetFishInfo.LineBreakReason eReason)
    {
        // A lesson's line holds; over the top of the power zone its lesson says to let go.
        if (!UserInfo.LessonEnd)
        {
            if (eReason == TargetFishInfo.LineBreakReason.TensionHigh)
            {
                m_InGameProc.NextLessonStepAt(UserInfo.LessonInGamePowerZone.PreExPowerZone2);
            }
            return;
        }

        TargetFishInfo.LastLineBreakReason = eReason;
        m_InGameProc.ChangeFishingState(FISHING_STATE.LineBreaking);
    }
}
