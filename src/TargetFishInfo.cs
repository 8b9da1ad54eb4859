/*
 * Holds the state of the fish being fought as static members, so all callers share one set of
 * values with no instance to create. Many flags and numbers sit in BCrypt wrappers and are exposed
 * through static properties that read and write the wrapper's val, with enums stored as ints. The
 * fish itself is a cached FishData that m_strFishID replaces. IsNewFish, IsNewRecord and
 * m_fSizeRatio compare that fish with the user's records and the current map's fish list. Quest
 * values and the last line-break reason are plain statics.
 */
using UnityEngine;


/// ------------------------------------------
/// file   : TargetFishInfo.cs
/// ------------------------------------------
public class TargetFishInfo
{
    //------------------------------------------

    public enum LineBreakReason
    {
        /// <summary>
        /// The value LastLineBreakReason starts with.
        /// </summary>
        None = 0,

        TensionLow,
        TensionHigh,
        MaxLineLength,
    }

    /// <summary>
    /// Plain static flags, read and written directly rather than through wrappers; they keep their
    /// values until some caller resets them.
    /// </summary>
    static public bool m_bBigHit = false;
    static public bool m_bBossHit = false;
    static public bool m_bEtcType = false;
    static public bool m_bMarlinType = false;
    static public bool m_bNewHit = false;
    static public bool m_bRetry = false;
    static public bool m_bSharkType = false;
    static public bool m_bSpecialHit = false;
    static public bool m_bSpecialType = false;
    static public bool m_bTunaType = false;

    /// <summary>
    /// A plain float, separate from the wrapped m_fFightingTime property.
    /// </summary>
    static public float m_fCurrFightingTime = 0;

    static private BCryptBool       __bCountLineBreak   = new BCryptBool(true);

    static private BCryptBool       __bEnableZoomInJump = new BCryptBool(true);

    static private BCryptBool       __bFightingTime = new BCryptBool(true);
    static private BCryptBool       __bJump = new BCryptBool(true);
    static private BCryptBool       __bMoveRight = new BCryptBool(true);
    /// <summary>
    /// The only bool wrapper here given a second constructor argument, false.
    /// </summary>
    private static BCryptBool       __bNight = new BCryptBool(true, false);
    static private BCryptBool       __bOverEuiqPower = new BCryptBool(true);
    static private BCryptBool       __bOverEuiqSetPower = new BCryptBool(true);
    /// <summary>
    /// Backs m_eCycleState, which casts between this int and FIGHTING_LOOPSTATE.
    /// </summary>
    static private BCryptInt        __eCycleState = new BCryptInt(true);

    static private BCryptFloat      __fCurrHP = new BCryptFloat(true);
    static private BCryptFloat      __fEquipEfficiencyPower = new BCryptFloat(true);
    static private BCryptFloat      __fFightingTime = new BCryptFloat(true);
    /// <summary>
    /// Given 1.0f as a second argument, as are __fFishLengthForHP and __fJumpHeightScale; three
    /// other wrappers get 0.0f.
    /// </summary>
    static private BCryptFloat      __fFishLength = new BCryptFloat(true, 1.0f);
    static private BCryptFloat      __fFishLengthForHP = new BCryptFloat(true, 1.0f);
    static private BCryptFloat      __fFleeDistConst = new BCryptFloat(true);
    static private BCryptFloat      __fHookingTime = new BCryptFloat(true);
    static private BCryptFloat      __fHP = new BCryptFloat(true);
    static private BCryptFloat      __fInvRunAwayDist = new BCryptFloat(true);
    static private BCryptFloat      __fJumpChance = new BCryptFloat(true);
    static private BCryptFloat      __fJumpHeightScale = new BCryptFloat(true, 1.0f);
    static private BCryptFloat      __fJumpTimeMax = new BCryptFloat(true);
    static private BCryptFloat      __fJumpTimeMin = new BCryptFloat(true);
    static private BCryptFloat      __fMaxDamagePerSec = new BCryptFloat(true, 0.0f);
    static private BCryptFloat      __fMaxDistance = new BCryptFloat(true, 0.0f);
    static private BCryptFloat      __fMaxFeverPercent = new BCryptFloat(true, 0.0f);
    static private BCryptFloat      __fMaxVirtualDist = new BCryptFloat(true);
    static private BCryptFloat      __fPower = new BCryptFloat(true);
    static private BCryptFloat      __fRunAwayCurrDist = new BCryptFloat(true);
    static private BCryptFloat      __fRunAwayDist = new BCryptFloat(true);
    static private BCryptFloat      __fRunAwaySpeed = new BCryptFloat(true);
    static private BCryptFloat      __fRunAwayTime = new BCryptFloat(true);
    static private BCryptFloat      __fRunTime = new BCryptFloat(true);
    static private BCryptFloat      __fSpeed = new BCryptFloat(true);
    static private BCryptFloat      __fStamina = new BCryptFloat(true);
    static private BCryptFloat      __fToEquipPower = new BCryptFloat(true);
    static private BCryptFloat      __fTutJumpChance = new BCryptFloat(true);
    static private BCryptFloat      __fVirtualDist = new BCryptFloat(true);

    static private BCryptInt        __iFishExp = new BCryptInt(true);
    static private BCryptInt        __iFishExpBefore = new BCryptInt(true);
    static private BCryptInt        __iFishGold = new BCryptInt(true);
    static private BCryptInt        __iFishGoldBefore = new BCryptInt(true);
    static private BCryptInt        __iFishGrade = new BCryptInt(true);
    static private BCryptInt        __iFishPoint = new BCryptInt(true);
    static private BCryptInt        __iZoomInJumpChance = new BCryptInt(true);

    static private BCryptInt64      __nFishCreateTime = new BCryptInt64(true);


    /// <summary>
    /// Cache behind currentFish; it stays null until currentFish is first read or m_strFishID is
    /// set.
    /// </summary>
    static private FishData    m_dataFish = null;

    static public FishData     currentFish
    {
        get
        {
            // Loads a fixed fish id on first read and caches it. If GetFish returns null, the
            // field stays null and the lookup runs again on each read.
            if (m_dataFish == null)
            {
                m_dataFish = GameData.GetFish("Fish_01_01_01");
            }
            return m_dataFish;
        }
    }

    /// <summary>
    /// Scans the user's records one by one and returns false at the first record with the same fish
    /// id. An empty list or no match gives true; for example, records for fish A and B with current
    /// fish C gives true.
    /// </summary>
    static public bool IsNewFish
    {
        get
        {
            FishData dataFish = TargetFishInfo.currentFish;

            foreach (var rec in UserInfo.Data.m_listRecord)
            {
                if (rec.m_strFishID == dataFish.m_strID)
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// True when any record for the same fish id has a length at or below m_fFishLength, so a tie
    /// counts. For example, stored 30.0 and caught 30.0 gives true, while caught 29.9 gives false
    /// unless another record for that id qualifies. No matching record gives false, so a first
    /// catch is not reported as a new record here.
    /// </summary>
    static public bool IsNewRecord
    {
        get
        {
            FishData dataFish = TargetFishInfo.currentFish;

            foreach (var rec in UserInfo.Data.m_listRecord)
            {
                if (rec.m_strFishID == dataFish.m_strID)
                {
                    if (rec.m_fFishLength <= TargetFishInfo.m_fFishLength)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }

    //------------------------------------------
    static public bool     m_bCountLineBreak
    {
        // This property and those that follow read and write their wrapper's val, so callers never
        // touch the wrappers directly.
        get { return __bCountLineBreak.val; }
		set { __bCountLineBreak.val = value; }
    }

    static public bool     m_bEnableZoomInJump
    {
        get { return __bEnableZoomInJump.val; }
		set { __bEnableZoomInJump.val = value; }
    }

    static public bool     m_bFightingTime
    {
        get { return __bFightingTime.val; }
		set { __bFightingTime.val = value; }
    }

	static public bool     m_bJump
	{
		get { return __bJump.val; }
		set { __bJump.val = value; }
	}

    static public bool     m_bMoveRight
    {
        get { return __bMoveRight.val; }
        set { __bMoveRight.val = value; }
    }

    static public bool      m_bNight
    {
        get { return __bNight.val; }
        set { __bNight.val = value; }
    }

    static public bool      m_bOverEuiqPower
    {
        get { return __bOverEuiqPower.val; }
        set { __bOverEuiqPower.val = value; }
    }

    static public bool      m_bOverEuiqSetPower
    {
        get { return __bOverEuiqSetPower.val; }
        set { __bOverEuiqSetPower.val = value; }
    }

    static public ItemBoxData m_boxData
    {
        get { return null; }
    }

    static public FIGHTING_LOOPSTATE   m_eCycleState
    {
        // Stored as an int and cast back; an int that matches no member still converts.
        get { return (FIGHTING_LOOPSTATE)__eCycleState.val; }
		set { __eCycleState.val = (int)value; }
    }

    static public float    m_fCurrHP
    {
        get { return __fCurrHP.val; }
		set { __fCurrHP.val = value; }
    }

    static public float      m_fEquipEfficiencyPower
    {
        get { return __fEquipEfficiencyPower.val; }
        set { __fEquipEfficiencyPower.val = value; }
    }

    static public float     m_fFightingTime
    {
        get { return __fFightingTime.val; }
		set { __fFightingTime.val = value; }
    }

    static public float      m_fFishLength
    {
        // m_fSizeRatio and IsNewRecord both read this length.
        get { return __fFishLength.val; }
        set { __fFishLength.val = value;
        }
    }

    static public float      m_fFishLengthForHP
    {
        get { return __fFishLengthForHP.val; }
        set { __fFishLengthForHP.val = value; }
    }

    static public float     m_fFleeDistConst
    {
        get { return __fFleeDistConst.val; }
		set { __fFleeDistConst.val = value; }
    }

    static public float     m_fHookingTime
    {
        get { return __fHookingTime.val; }
		set { __fHookingTime.val = value; }
    }

    static public float    m_fHP
    {
        get { return __fHP.val; }
		set { __fHP.val = value; }
    }

    static public float     m_fInvRunAwayDist
    {
        get { return __fInvRunAwayDist.val; }
		set { __fInvRunAwayDist.val = value; }
    }

    static public float     m_fJumpChance
    {
        get { return __fJumpChance.val; }
		set { __fJumpChance.val = value; }
    }

    static public float     m_fJumpHeightScale
    {
        get { return __fJumpHeightScale.val; }
		set { __fJumpHeightScale.val = value; }
    }

    static public float     m_fJumpTimeMax
    {
        get { return __fJumpTimeMax.val; }
		set { __fJumpTimeMax.val = value; }
    }

    static public float     m_fJumpTimeMin
    {
        get { return __fJumpTimeMin.val; }
		set { __fJumpTimeMin.val = value; }
    }

    static public float      m_fMaxDamagePerSec
    {
        get { return __fMaxDamagePerSec.val; }
        set { __fMaxDamagePerSec.val = value; }
    }

    static public float  m_fMaxDistance
    {
        get { return __fMaxDistance.val; }
		set { __fMaxDistance.val = value; }
    }

    static public float m_fMaxFeverPercent
    {
        get { return __fMaxFeverPercent.val; }
		set { __fMaxFeverPercent.val = value; }
    }

    static public float     m_fMaxVirtualDist
    {
        get { return __fMaxVirtualDist.val; }
		set { __fMaxVirtualDist.val = value; }
    }

    static public float     m_fPower
    {
        get { return __fPower.val; }
		set { __fPower.val = value; }
    }

    static public float     m_fRunAwayCurrDist
    {
        get { return __fRunAwayCurrDist.val; }
		set { __fRunAwayCurrDist.val = value; }
    }

    static public float     m_fRunAwayDist
    {
        get { return __fRunAwayDist.val; }
		set { __fRunAwayDist.val = value; }
    }

    static public float     m_fRunAwaySpeed
    {
        get { return __fRunAwaySpeed.val; }
		set { __fRunAwaySpeed.val = value; }
    }

    static public float     m_fRunAwayTime
    {
        get { return __fRunAwayTime.val; }
		set { __fRunAwayTime.val = value; }
    }

    static public float     m_fRunTime
    {
        get { return __fRunTime.val; }
		set { __fRunTime.val = value; }
    }

    /// <summary>
    /// Finds the current map's entry for the current fish and places the length linearly in its
    /// size range: (length - min) / (max - min). For example, min 20, max 60 and length 50 gives 30
    /// / 40 = 0.75. The result is not clamped, so a length outside the range gives a value below 0
    /// or above 1. If min equals max, float division gives infinity or NaN instead of throwing.
    /// </summary>
    static public float     m_fSizeRatio
    {
        get
        {
            string strFishID = TargetFishInfo.currentFish.m_strID;
            foreach (var f in MapInfo.currentMap.m_fishes)
            {
                if (f.m_strFishID == strFishID)
                {
	                float fMin = (m_fFishLength - f.m_fFishMinSize);
	                float fRange = (f.m_fFishMaxSize - f.m_fFishMinSize);
                    return fMin / fRange;
                }
            }

            // The warning appears only with the debug switch on. Returning 0 makes a fish missing
            // from the map look the same as one at its minimum size.
            if (DebugSwitch.bOn)
            {
                Debug.LogWarning("not found fish, map=" + MapInfo.currentMap.m_strID + ", fish=" + strFishID);
            }

            return 0;
        }
    }

    static public float     m_fSpeed
    {
        get { return __fSpeed.val; }
		set { __fSpeed.val = value; }
    }

    static public float     m_fStamina
    {
        get { return __fStamina.val; }
		set { __fStamina.val = value; }
    }

    static public float    m_fToEquipPower
    {
        get { return __fToEquipPower.val; }
		set { __fToEquipPower.val = value; }
    }

    static public float     m_fTutJumpChance
    {
        get { return __fTutJumpChance.val; }
		set { __fTutJumpChance.val = value; }
    }

    static public float     m_fVirtualDist
    {
        get { return __fVirtualDist.val; }
        set {
            // The value is stored first. The test flag is then cleared once a value below 10.5
            // arrives: setting 12 leaves the flag as it is, and setting 10 clears it. This setter
            // never sets the flag back to true.
            __fVirtualDist.val = value;
            if(value < 10.5f && m_bTestVirtualDist == true)
                m_bTestVirtualDist = false;
        }
    }

    static public int       m_iFishExp
    {
        get { return __iFishExp.val; }
        set { __iFishExp.val = value; }
    }

    static public int       m_iFishExpBefore
    {
        get { return __iFishExpBefore.val; }
        set { __iFishExpBefore.val = value; }
    }

    static public int       m_iFishGold
    {
        get { return __iFishGold.val; }
		set { __iFishGold.val = value; }
    }

    static public int       m_iFishGoldBefore
    {
        get { return __iFishGoldBefore.val; }
        set { __iFishGoldBefore.val = value; }
    }

    static public int       m_iFishGrade
    {
        get { return __iFishGrade.val; }
		set { __iFishGrade.val = value; }
    }

    static public int       m_iFishPoint
    {
        get { return __iFishPoint.val; }
		set { __iFishPoint.val = value; }
    }

    static public int       m_iZoomInJumpChance
    {
        get { return __iZoomInJumpChance.val; }
        set { __iZoomInJumpChance.val = value; }
    }

    /// <summary>
    /// Kept in a 64-bit wrapper, unlike the other int values.
    /// </summary>
    static public long      m_nFishCreateTime
    {
        get { return __nFishCreateTime.val; }
		set { __nFishCreateTime.val = value; }
    }

    /// <summary>
    /// Write-only. Setting an id looks up its FishData and replaces the cache, so currentFish,
    /// IsNewFish, IsNewRecord and m_fSizeRatio all follow the new fish.
    /// </summary>
    static public string m_strFishID
    {
        set
        {
            m_dataFish = GameData.GetFish(value);
        }
    }

    static public string m_strFishItemID
    {
        // Gives an empty string when there is no last fish result; otherwise gives that result's
        // reward item id.
        get
        {
            if (UserInfo.LastFishRes == null)
            {
                return string.Empty;
            }

            return UserInfo.LastFishRes.m_strRewardItemID;
        }
    }

	//------------------------------------------
	// for quest
	static public bool m_bUseGoldBooster = false;
	/// <summary>
	/// Quest values are plain statics that keep their values until reset by a caller.
	/// </summary>
	static public float m_fQuestDistAddBonus = 0;
	static public string m_strQuestDistFishID = string.Empty;
    /// <summary>
    /// Cleared by the m_fVirtualDist setter when the distance drops below 10.5.
    /// </summary>
    static public bool m_bTestVirtualDist = false;

	/// <summary>
	/// Starts at None and keeps the last reason assigned.
	/// </summary>
	static public LineBreakReason LastLineBreakReason = LineBreakReason.None;

	//------------------------------------------
	static public void SetMapFishData(MapFishData mapfish, bool bNnight)
	{
		// Reads from mapfish directly, so mapfish must not be null; only the flee distance
		// constant is copied.
		m_fFleeDistConst = mapfish.m_fFleeDistConst;
	}
}
