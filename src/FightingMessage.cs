/*
 * Turns fighting events into on-screen combo text, effect sounds, a twinkle effect and stun damage
 * during the fishing fight. ShowFightingMessage picks the localized text, sounds and effect for
 * each message, then computes stun damage as the message's base value from StunDamage.fValue plus
 * the two equipment gauge bonuses scaled by 100. While InGameInfo.m_bStunDamaged is set, damage
 * for messages from Jerking to LongRun4 is held in the saved fields instead of being applied.
 * Update applies that held damage once the flag clears while the fishing state is Fighting.
 * ShowTutFightingMessage sends tutorial lessons through the same path, with a separate damage call
 * for the tension gauge message.
 */
using UnityEngine;

public class FightingMessage : MonoBehaviour
{
    private enum MSG_STATE
    {
        None = 0,
        BringIn,
        BringInEffect,
        Stay,
        Dismiss
    }
    
    /// <summary>
    /// Invalid (-1) means no effect was chosen; ShowFightingMessage starts the twinkle effect only
    /// when Twinkle is chosen.
    /// </summary>
    private enum IMAGE_EFFECT_TYPE
    {
        Crazy = 0,
        Jerking = 1,
        Twinkle = 2,
        Effect_Max = 3,
        Invalid = -1
    }

    /// <summary>
    /// Values index m_strPanelType, so the order Top, Middle, Bottom must match that array; FM_Max
    /// equals its length, 3.
    /// </summary>
    private enum FM_TYPE
    {
        Top = 0,
        Middle,
        Bottom,
        FM_Max
    }

    private static readonly string[] m_strPanelType = { "TopMsgPanel", "MiddleMsgPanel", "BottomMsgPanel" };

	/// <summary>
	/// Message held back while stun damage is active, replayed by Update once the stun ends.
	/// </summary>
	private FIGHTING_MSG m_eSavedMessage = FIGHTING_MSG.None;
	/// <summary>
	/// Paired with m_eSavedMessage. Update resets this to Invalid after a replay but leaves
	/// m_eSavedMessage as it is.
	/// </summary>
	private IMAGE_EFFECT_TYPE m_eSavedEffectType = IMAGE_EFFECT_TYPE.Invalid;

	private int m_iTextEffectIdx = 0;
    private string m_TempString = null;
    /// <summary>
    /// Last stun damage computed by ShowFightingMessage, kept between calls.
    /// </summary>
    private float m_TempDamage = 0.0f;

    /// <summary>
    /// Backing store for the saved stun damage, read and written only through the property below. A
    /// value above zero tells Update that a replay is pending, and zero means nothing is pending.
    /// </summary>
    private BCryptFloat __m_fStunSavedDamege = new BCryptFloat(true);
    private float m_fStunSavedDamege {
        get { return __m_fStunSavedDamege.val; }
        set { __m_fStunSavedDamege.val = value; }
    }
    private Transform m_tmFightingMsg = null;
    

    public void DismissAllPanel()
    {
    }

    private void DismissImageEffect(int nIdx)
    {
    }

    /// <summary>
    /// Returns the Middle index, 1, whatever the panels hold.
    /// </summary>
    private int GetEmptyPanel()
    {
        return (int)FM_TYPE.Middle;
    }

    /// <summary>
    /// Start calls this before DismissAllPanel, so the transform is cached first.
    /// </summary>
    private void Init()
    {
        m_tmFightingMsg = this.transform;
    }

	private void SendMessage(int nIdx,IMAGE_EFFECT_TYPE eImgEffectType,FIGHTING_MSG eFightingMsg)
	{
	}

    public void ShowFightingMessage(FIGHTING_MSG eMessage)
    {
        float fTopEquipGaugeBonus = 0;
        float fBoosterGaugeBonus = 0;

        IMAGE_EFFECT_TYPE eImgEffectType = IMAGE_EFFECT_TYPE.Invalid;

        switch (eMessage)
        {
            // Applies its damage at once and returns, so it skips the stunned check and the saving
            // below. For a base of 10 with bonuses 0.05 and 0.1: 10 + (0.15 * 100) = 25.
            case FIGHTING_MSG.OverTensionGage:
                {
                    InGameProc.Instance.m_TwinkleObject.StartTwinkleEffect(eMessage);

                    fTopEquipGaugeBonus = EquipInfo.currentAbility.CommonOptionStunGaugeBonus;
                    fBoosterGaugeBonus = EquipInfo.currentAbility.BoosterStrunGaugeBonus;

                    m_TempDamage = StunDamage.fValue[(int)eMessage] + ((fTopEquipGaugeBonus + fBoosterGaugeBonus) * 100.0f);
                    InGameProc.Instance.SetStunDamage(m_TempDamage);

                    return;
                }
            // Combo cases format the text with their combo value from FightingInfo and send it
            // through the COMBO UI event. Combos 01 and 05 also play a rod sound before the text
            // sound.
            case FIGHTING_MSG.ReelingCombo01:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage], FightingInfo.m_fReelingCombo01);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.RodSound01);
                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
				}
                break;
            case FIGHTING_MSG.ReelingCombo02:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage], FightingInfo.m_fReelingCombo02);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
                }
                break;
            case FIGHTING_MSG.ReelingCombo03:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage], FightingInfo.m_fReelingCombo03);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
                }
                break;
            case FIGHTING_MSG.ReelingCombo04:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    object[] Temp = { (int)FightingInfo.m_fReelingCombo04 };
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage], FightingInfo.m_fReelingCombo04);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
                }
                break;
            case FIGHTING_MSG.ReelingCombo05:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    object[] Temp = { (int)FightingInfo.m_fReelingCombo05 };
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage], FightingInfo.m_fReelingCombo05);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.RodSound02);
                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
				}
                break;
            // The LongRun cases show text with no format arguments.
            case FIGHTING_MSG.LongRun:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage]);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
                }
                break;
            case FIGHTING_MSG.LongRun2:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage]);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
                }
                break;
            case FIGHTING_MSG.LongRun3:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage]);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
                }
                break;
            case FIGHTING_MSG.LongRun4:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage]);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
                }
                break;
            // Returns before any text, sound, damage or saved state change.
            case FIGHTING_MSG.GrabOK:
                {
                    return;
                }
            // The rod's jerking variables are reset before the text is shown, and this case uses
            // TextEffect01 instead of TextEffect03.
            case FIGHTING_MSG.Groggy:
                {
                    InGameProc.Instance.m_RodObject.ResetJerkingVariable();

                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage]);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect01);
                }
                break;
            // Formatted with the fish HP count from FightingInfo.
            case FIGHTING_MSG.TurnOverHPPotion:
                {
                    eImgEffectType = IMAGE_EFFECT_TYPE.Twinkle;
                    m_TempString = LocalizationFish.Get(FightingMsgData.m_strMsg[(int)eMessage], FightingInfo.m_iFishHPTimes);
                    EventManager.Notify (UIEvent_Actor.COMBO, m_TempString);

                    InGameProc.Instance.PlayEffectSound(INGAME_EFFECT_SOUND.TextEffect03);
                }
                break;
        }

        // Messages that match no case still reach this point with eImgEffectType left at Invalid,
        // so they only compute and apply or save damage.
        fTopEquipGaugeBonus = EquipInfo.currentAbility.CommonOptionStunGaugeBonus;
        fBoosterGaugeBonus = EquipInfo.currentAbility.BoosterStrunGaugeBonus;

        // Indexed by the enum value, so StunDamage.fValue needs an entry for every message that
        // gets here.
        m_TempDamage = StunDamage.fValue[(int)eMessage] + ((fTopEquipGaugeBonus + fBoosterGaugeBonus) * 100.0f);

        if(InGameInfo.m_bStunDamaged)
        {
            // The range check depends on enum order: only values from Jerking through LongRun4 are
            // saved. A later message in the range replaces an earlier one, so only the latest is
            // kept.
            if((int)eMessage >= (int)FIGHTING_MSG.Jerking && (int)eMessage <= (int)FIGHTING_MSG.LongRun4 )
            {
                m_eSavedEffectType = eImgEffectType;
                m_eSavedMessage = eMessage;

                m_fStunSavedDamege = m_TempDamage;
            }
            else
            {
                // Out-of-range messages during a stun are dropped and also clear any pending saved
                // damage.
                m_fStunSavedDamege = 0.0f;
            }
        }
        else
        {
            // Not stunned: damage is applied at once and any pending replay is cancelled.
            m_fStunSavedDamege = 0.0f;
            InGameProc.Instance.SetStunDamage(m_TempDamage);
        }

        if (eImgEffectType == IMAGE_EFFECT_TYPE.Twinkle)
        {
            InGameProc.Instance.m_TwinkleObject.StartTwinkleEffect(eMessage);
        }
    }

    /// <summary>
    /// After LessonEnd this logs an error when DebugSwitch is on and does nothing. Only the power
    /// zone and stun lessons act on the message, and other lessons ignore it.
    /// </summary>
    public void ShowTutFightingMessage(FIGHTING_MSG eMessage)
    {
        if (UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonEnd)
        {
            if (DebugSwitch.bOn) Debug.LogError("Function call error! ShowTutFightingMessage");
            return;
        }

        if (UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonPowerZone ||
            UserInfo.eCurrLesson_InGame == UserInfo.LessonInGame.LessonStun)
        {
            // The tutorial tension gauge uses the base damage alone, with no equipment bonuses,
            // through SetTutStunDamage.
            if(eMessage == FIGHTING_MSG.OverTensionGage)
            {
                InGameProc.Instance.m_TwinkleObject.StartTwinkleEffect(eMessage);

                InGameProc.Instance.SetTutStunDamage(StunDamage.fValue[(int)eMessage]);
            }
            else
            {
                ShowFightingMessage(eMessage);
            }
        }
    }

    void Start()
    {
        Init();
        DismissAllPanel();
    }

    /// <summary>
    /// Replays a deferred message once the stun has ended during Fighting. Clearing the damage to
    /// zero afterwards makes the replay run only once.
    /// </summary>
    void Update()
    {
        if(InGameProc.Instance.m_eFishingState == FISHING_STATE.Fighting && m_fStunSavedDamege > 0 && InGameInfo.m_bStunDamaged == false)
        {
            int nIdx = GetEmptyPanel();
            SendMessage(nIdx, m_eSavedEffectType, m_eSavedMessage);

            InGameProc.Instance.SetStunDamage(m_fStunSavedDamege);

            m_eSavedEffectType = IMAGE_EFFECT_TYPE.Invalid;
            m_fStunSavedDamege = 0.0f;
        }
    }
}
