/*
 * Carries three date strings for a completed fishing quest and converts them to and from a binary
 * protocol stream and JSON. Each value sits in a BCryptString wrapper behind a plain string
 * property, so callers read and assign ordinary strings. Stream fields use tags 1 to 3 and JSON
 * uses keys m1 to m3 in the same order, so both formats must change together when a field is
 * added.
 */
using UnityEngine;
public class FishingQuestCompleteV2 : BProtocolBase
{
    public string m_strDailyDate1 { get { return __strDailyDate1.val; } set { __strDailyDate1.val = value; } }
    public string m_strDailyDate2 { get { return __strDailyDate2.val; } set { __strDailyDate2.val = value; } }
    public string m_strDailyDate3 { get { return __strDailyDate3.val; } set { __strDailyDate3.val = value; } }
    BCryptString __strDailyDate1 = new BCryptString();
    BCryptString __strDailyDate2 = new BCryptString();
    BCryptString __strDailyDate3 = new BCryptString();

    public FishingQuestCompleteV2() : base()
    {

    }

    public override ushort PacketID()
    {
        return 0;
    }

    /// <summary>
    /// Reads the fields in tag order and returns false at the first failed read. Fields after the
    /// failing one keep their previous values.
    /// </summary>
    public override bool Read(BProtocolStreamRead s)
    {
        if (!s.Read(__strDailyDate1, 1)) { return false; }
        if (!s.Read(__strDailyDate2, 2)) { return false; }
        if (!s.Read(__strDailyDate3, 3)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        m_strDailyDate1 = json["m1"].str;
        m_strDailyDate2 = json["m2"].str;
        m_strDailyDate3 = json["m3"].str;
    }
    /// <summary>
    /// Copies the three plain values from v. If this instance is flagged IsCrypt, it then runs
    /// SetCrypt again so the new values get the same treatment.
    /// </summary>
    public void Set(FishingQuestCompleteV2 v)
    {
        __strDailyDate1.val = v.m_strDailyDate1;
        __strDailyDate2.val = v.m_strDailyDate2;
        __strDailyDate3.val = v.m_strDailyDate3;

        if (IsCrypt)
            SetCrypt();
    }
    public override void SetCrypt()
    {
        base.SetCrypt();

        __strDailyDate1.SetCrypt();
        __strDailyDate2.SetCrypt();
        __strDailyDate3.SetCrypt();
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        if (!s.Write(__strDailyDate1, 1)) { return false; }
        if (!s.Write(__strDailyDate2, 2)) { return false; }
        if (!s.Write(__strDailyDate3, 3)) { return false; }

        return true;
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_strDailyDate1);
        json.SetField("m2", m_strDailyDate2);
        json.SetField("m3", m_strDailyDate3);
    }
}
