/*
 * The player's aquariums (UserInfo.m_AquaData): the tanks owned, each with the fish kept in it,
 * and the main tank, where a landed fish goes first. Saved on the device (Aquarium.json: m1 the
 * main tank's id, m2 the tanks). A new player owns the first tank of the table.
 */
using System.Collections.Generic;

public class UserAquaData
{
    const string SAVE_FILE = "Aquarium.json";
    const string FIRST_AQUA_ID = "Aqua_0001_01";

    public List<FishingAquarium> m_listAqua = new List<FishingAquarium>();
    public string m_strMainAquaID = string.Empty;

    public void LoadLocalDevice()
    {
        m_listAqua.Clear();
        JSONObject json = UserInfo.ReadSaveFile(SAVE_FILE);
        if (json.type == JSONObject.Type.NULL)
        {
            AddAqua(FIRST_AQUA_ID);
            m_strMainAquaID = FIRST_AQUA_ID;
            return;
        }
        m_strMainAquaID = json["m1"].str;
        FishingUserData.ReadList(json["m2"], m_listAqua);
        foreach (FishingAquarium aqua in m_listAqua)
        {
            aqua.SetCrypt();
        }
    }

    public void SaveLocalDevice()
    {
        JSONObject json = JSONObject.obj;
        json.SetField("m1", m_strMainAquaID);
        json.SetField("m2", FishingUserData.WriteList(m_listAqua));
        UserInfo.WriteSaveFile(SAVE_FILE, json);
    }

    public List<string> GetUserAqua()
    {
        return m_listAqua.ConvertAll(aqua => aqua.m_strAquariumID);
    }

    /// <summary>
    /// How many fish the tank holds.
    /// </summary>
    public int GetMaxCount(string strAquaID)
    {
        return GameData.GetAquarium(strAquaID).m_iMaxSize;
    }

    public bool HasRoom(string strAquaID)
    {
        return GetAqua(strAquaID).m_listAquaFish.Count < GetMaxCount(strAquaID);
    }

    /// <summary>
    /// The next size of the tank's kind (Aqua_0001_01 -> Aqua_0001_02), or null at its biggest.
    /// </summary>
    public string GetNextSizeID(string strAquaID)
    {
        string strNextID = strAquaID.Substring(0, strAquaID.Length - 2) + (int.Parse(strAquaID.Substring(strAquaID.Length - 2)) + 1).ToString("00");
        return GameData.GetAquarium(strNextID) == null ? null : strNextID;
    }

    public FishingAquarium GetAqua(string strAquaID)
    {
        return m_listAqua.Find(aqua => aqua.m_strAquariumID == strAquaID);
    }

    public void AddAqua(string strAquaID)
    {
        FishingAquarium aqua = new FishingAquarium();
        aqua.m_strAquariumID = strAquaID;
        aqua.SetCrypt();
        m_listAqua.Add(aqua);
    }
}
