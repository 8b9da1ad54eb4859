/*
 * Holds one fishing quest's ID and parameter string in BCryptString wrappers and converts them to
 * and from the binary stream and JSON. Key returns the quest ID, so any lookup by Key matches on
 * that value.
 */
using UnityEngine;
public class FishingQuestParam : BProtocolBase
{
    public string m_strParam { get { return __strParam.val; } set { __strParam.val = value; } }
    public string m_strQuestID { get { return __strQuestID.val; } set { __strQuestID.val = value; } }
    BCryptString __strParam = new BCryptString();
    BCryptString __strQuestID = new BCryptString();
    public string Key { get { return m_strQuestID; } }


    public FishingQuestParam() : base()
    {

    }

    public override ushort PacketID()
    {
        return 0;
    }

    /// <summary>
    /// The quest ID is tag 1 and the parameter is tag 2 in both Read and Write, which is the
    /// reverse of the field declaration order. The JSON keys m1 and m2 follow the same mapping.
    /// </summary>
    public override bool Read(BProtocolStreamRead s)
    {
        if (!s.Read(__strQuestID, 1)) { return false; }
        if (!s.Read(__strParam, 2)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        m_strQuestID = json["m1"].str;
        m_strParam = json["m2"].str;
    }
    public void Set(FishingQuestParam v)
    {
        __strQuestID.val = v.m_strQuestID;
        __strParam.val = v.m_strParam;

        if (IsCrypt)
            SetCrypt();
    }
    public override void SetCrypt()
    {
        base.SetCrypt();

        __strQuestID.SetCrypt();
        __strParam.SetCrypt();
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        if (!s.Write(__strQuestID, 1)) { return false; }
        if (!s.Write(__strParam, 2)) { return false; }

        return true;
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_strQuestID);
        json.SetField("m2", m_strParam);
    }
}
