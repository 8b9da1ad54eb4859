/*
 * Groups three FishingQuestParam entries into one protocol message and serializes them as nested
 * objects. The three entries are created once and never replaced: the properties expose them
 * read-only, and the _Set helpers and Set copy values into the existing objects. Binary Read and
 * Write hand each entry to ReadClass or WriteClass with tags 1 to 3, and JSON nests each entry
 * under keys m1 to m3.
 */
using UnityEngine;
public class FishingQuestList : BProtocolBase
{
    public FishingQuestParam m_quest1 { get { return __quest1; } }
    public FishingQuestParam m_quest2 { get { return __quest2; } }
    public FishingQuestParam m_quest3 { get { return __quest3; } }
    FishingQuestParam __quest1 = new FishingQuestParam();
    FishingQuestParam __quest2 = new FishingQuestParam();
    FishingQuestParam __quest3 = new FishingQuestParam();
    public void m_quest1_Set(FishingQuestParam v) { __quest1.Set(v); }
    public void m_quest2_Set(FishingQuestParam v) { __quest2.Set(v); }
    public void m_quest3_Set(FishingQuestParam v) { __quest3.Set(v); }

    public FishingQuestList() : base()
    {

    }

    public override ushort PacketID()
    {
        return 0;
    }

    /// <summary>
    /// Fills the existing entries in place and returns false at the first failed ReadClass. Entries
    /// after the failing one are left unchanged.
    /// </summary>
    public override bool Read(BProtocolStreamRead s)
    {
        if (!s.ReadClass(m_quest1, 1)) { return false; }
        if (!s.ReadClass(m_quest2, 2)) { return false; }
        if (!s.ReadClass(m_quest3, 3)) { return false; }

        return true;
    }

    public override void Read(JSONObject json)
    {
        m_quest1.Read(json["m1"]);
        m_quest2.Read(json["m2"]);
        m_quest3.Read(json["m3"]);
    }
    public void Set(FishingQuestList v)
    {
        __quest1.Set(v.m_quest1);
        __quest2.Set(v.m_quest2);
        __quest3.Set(v.m_quest3);

        if (IsCrypt)
            SetCrypt();
    }
    public override void SetCrypt()
    {
        base.SetCrypt();

        __quest1.SetCrypt();
        __quest2.SetCrypt();
        __quest3.SetCrypt();
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        if (!s.WriteClass(m_quest1, 1)) { return false; }
        if (!s.WriteClass(m_quest2, 2)) { return false; }
        if (!s.WriteClass(m_quest3, 3)) { return false; }

        return true;
    }

    /// <summary>
    /// Each entry is written into a fresh empty JSON object, which is then attached under its key.
    /// The result looks like {m1:{m1:questId,m2:param},m2:{...},m3:{...}}.
    /// </summary>
    public override void Write(JSONObject json)
    {
        JSONObject m_quest1_field = JSONObject.obj;
        m_quest1.Write(m_quest1_field);
        json.SetField("m1", m_quest1_field);
        JSONObject m_quest2_field = JSONObject.obj;
        m_quest2.Write(m_quest2_field);
        json.SetField("m2", m_quest2_field);
        JSONObject m_quest3_field = JSONObject.obj;
        m_quest3.Write(m_quest3_field);
        json.SetField("m3", m_quest3_field);
    }
}
