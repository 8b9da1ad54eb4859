/*
 * Holds one battle record's values (numbers, a fish ID, two lengths and an open flag) inside
 * BCrypt wrapper objects. It exposes them as plain properties whose getters and setters read and
 * write each wrapper's val. A record is built either from a JSON value keyed "m1" to "m9", or by
 * copying another BattleData through those properties. Every constructor must create all nine
 * wrappers before any property is assigned, because the setters dereference the wrapper. Neither
 * constructor sets m_listReward, so it is null until other code assigns it.
 */
using Daybreak_Excel.Battle;

public class BattleData
{
    BCryptBool   __bOpen;
    BCryptFloat  __fBaseLength;
    BCryptFloat  __fIncreaseLength;
    BCryptInt    __iDisplayOrder;
    BCryptInt    __iLocationNo;
    BCryptInt    __iMapNo;
    BCryptInt    __iNO;
    BCryptInt    __iRetryCash;
    BCryptString __strFishID;

    // 加载数据
    public System.Collections.Generic.List<BattleRewardData> m_listReward;

    #region Constructor

    /// <summary>
    /// Copies by value through the properties, so the new record gets its own wrappers rather than
    /// sharing the source's. It ends by running LoadSecond, which the JSON constructor does not
    /// call.
    /// </summary>
    public BattleData( BattleData data )
    {
        // Wrappers come first because each property setter below writes into .val, which would
        // throw on a null wrapper.
        __iNO              = new BCryptInt   ( true );
        __strFishID        = new BCryptString( true );
        __iLocationNo      = new BCryptInt   ( true );
        __iMapNo           = new BCryptInt   ( true );
        __fBaseLength      = new BCryptFloat ( true );
        __fIncreaseLength  = new BCryptFloat ( true );
        __iRetryCash       = new BCryptInt   ( true );
        __iDisplayOrder    = new BCryptInt   ( true );
        __bOpen            = new BCryptBool  ( true );

        m_iNO = data.m_iNO;
        m_strFishID = data.m_strFishID;
        m_iLocationNo = data.m_iLocationNo;
        m_iMapNo = data.m_iMapNo;
        m_fBaseLength = data.m_fBaseLength;
        m_fIncreaseLength = data.m_fIncreaseLength;
        m_iRetryCash = data.m_iRetryCash;
        m_iDisplayOrder = data.m_iDisplayOrder;
        m_bOpen = data.m_bOpen;

        LoadSecond();
    }

    /// <summary>
    /// Keys map in order: m1 NO, m2 fish ID, m3 location, m4 map, m5 base length, m6 increase
    /// length, m7 retry cash, m8 display order, m9 open flag.
    /// </summary>
    public BattleData( Json.Value value )
    {
        __iNO              = new BCryptInt   ( true );
        __strFishID        = new BCryptString( true );
        __iLocationNo      = new BCryptInt   ( true );
        __iMapNo           = new BCryptInt   ( true );
        __fBaseLength      = new BCryptFloat ( true );
        __fIncreaseLength  = new BCryptFloat ( true );
        __iRetryCash       = new BCryptInt   ( true );
        __iDisplayOrder    = new BCryptInt   ( true );
        __bOpen            = new BCryptBool  ( true );

        m_iNO = value[ "m1" ].asInt();
        m_strFishID = value[ "m2" ].asString();
        m_iLocationNo = value[ "m3" ].asInt();
        m_iMapNo = value[ "m4" ].asInt();
        m_fBaseLength = value[ "m5" ].asFloat();
        m_fIncreaseLength = value[ "m6" ].asFloat();
        m_iRetryCash = value[ "m7" ].asInt();
        m_iDisplayOrder = value[ "m8" ].asInt();
        m_bOpen = value[ "m9" ].asBool();
    }

    #endregion

    #region Second Load

    /// <summary>
    /// Empty hook that only the copy constructor calls.
    /// </summary>
    public void LoadSecond()
    {
    }

    #endregion

    #region Get/Set
    /// <summary>
    /// Each property below just forwards to its own wrapper's val, so reading or writing one
    /// property never touches another field.
    /// </summary>
    public bool m_bOpen
    {
        get
        {
            return __bOpen.val;
        }
        set
        {
            __bOpen.val = value;
        }
    }
    public float m_fBaseLength
    {
        get
        {
            return __fBaseLength.val;
        }
        set
        {
            __fBaseLength.val = value;
        }
    }
    public float m_fIncreaseLength
    {
        get
        {
            return __fIncreaseLength.val;
        }
        set
        {
            __fIncreaseLength.val = value;
        }
    }
    public int m_iDisplayOrder
    {
        get
        {
            return __iDisplayOrder.val;
        }
        set
        {
            __iDisplayOrder.val = value;
        }
    }
    public int m_iLocationNo
    {
        get
        {
            return __iLocationNo.val;
        }
        set
        {
            __iLocationNo.val = value;
        }
    }
    public int m_iMapNo
    {
        get
        {
            return __iMapNo.val;
        }
        set
        {
            __iMapNo.val = value;
        }
    }
    public int m_iNO
    {
        get
        {
            return __iNO.val;
        }
        set
        {
            __iNO.val = value;
        }
    }
    public int m_iRetryCash
    {
        get
        {
            return __iRetryCash.val;
        }
        set
        {
            __iRetryCash.val = value;
        }
    }
    public string m_strFishID
    {
        get
        {
            return __strFishID.val;
        }
        set
        {
            __strFishID.val = value;
        }
    }
    #endregion
}
