/*
 * An aquarium record holds an ID, a fish list and an upgrade level, each kept in a BCrypt wrapper
 * behind a property. It has two encodings: a binary protocol stream with fields numbered 1, 2 and
 * 4, and a JSON object with keys m1, m2 and m4. The Read and Write of each encoding must keep the
 * same numbers, keys and order. Set copies another instance and applies crypt again when IsCrypt
 * is on.
 */
using UnityEngine;
using System;

//==========================================================
// 인게임 정보
public class FishingAquarium : BProtocolBase
{
    BCryptString __strAquariumID = new BCryptString();
    BCryptList<FishingAquaFish> __listAquaFish = new BCryptList<FishingAquaFish>();
    BCryptInt __nAquariumUpgrade = new BCryptInt();

    public string Key { get { return m_strAquariumID; } }

    public string m_strAquariumID
    {
        get { return __strAquariumID.val; }
        set { __strAquariumID.val = value; }
    }
    public BCryptList<FishingAquaFish> m_listAquaFish
    {
        get { return __listAquaFish; }
    }
    public int m_nAquariumUpgrade
    {
        get { return __nAquariumUpgrade.val; }
        set { __nAquariumUpgrade.val = value; }
    }

    public override ushort PacketID()
    {
        return 0; // ( 0 : Server->Client 패킷, 1 : Client->Server 패킷, 2 : Client->Client 패킷)
    }

    public void Set(FishingAquarium v)
    {
        __strAquariumID.val = v.m_strAquariumID;
        // The list is filled through its own Set, so this field keeps the same list object.
        __listAquaFish.Set(v.m_listAquaFish);
        __nAquariumUpgrade.val = v.m_nAquariumUpgrade;

        // Crypt is applied after the copy, so it covers the new values.
        if (IsCrypt) SetCrypt();
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        // The first failed write returns false at once, and the later fields stay unwritten.
        if (!s.Write(__strAquariumID, 1)) return false;
        if (!s.WriteArray<FishingAquaFish>(m_listAquaFish, 2)) return false;
        if (!s.Write(__nAquariumUpgrade, 4)) return false;

        return true;
    }

    public override bool Read(BProtocolStreamRead s)
    {
        if (!s.Read(__strAquariumID, 1)) return false;
        if (!s.ReadArray<FishingAquaFish>(m_listAquaFish, 2)) return false;
        if (!s.Read(__nAquariumUpgrade, 4)) return false;

        return true;
    }

    public override void SetCrypt()
    {
        // The base state is set first, then each wrapper in turn.
        base.SetCrypt();

        __strAquariumID.SetCrypt();
        __listAquaFish.SetCrypt();
        __nAquariumUpgrade.SetCrypt();
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_strAquariumID);
        JSONObject j1 = JSONObject.arr;
        foreach (var s1 in this.m_listAquaFish)
        {
            JSONObject j2 = JSONObject.obj;
            s1.Write(j2);
            j1.Add(j2);
        }
        json.SetField("m2", j1);
        json.SetField("m4", m_nAquariumUpgrade);
    }
    public override void Read(JSONObject json)
    {
        m_strAquariumID = json["m1"].str;
        // A NULL m2 leaves the list unchanged, and entries that aren't objects are skipped. Parsed
        // fish are appended without clearing the list first, so reading into a used instance adds
        // to the fish already there.
        if (json["m2"].type != JSONObject.Type.NULL)
        {
            JSONObject jsonList = json["m2"];
            foreach (JSONObject json1 in jsonList.list)
            {
                if (json1.type != JSONObject.Type.OBJECT)
                {
                    if (DebugSwitch.bOn == true)
                    {
                        Debug.LogError("json is not object," + json1.type);
                    }
                    continue;
                }
                FishingAquaFish p = new FishingAquaFish();
                p.Read(json1);
                this.m_listAquaFish.Add(p);
            }
        }
        // The JSON number is read as floating point and cast, which truncates any fraction.
        m_nAquariumUpgrade = (int)json["m4"].n;
    }
}
