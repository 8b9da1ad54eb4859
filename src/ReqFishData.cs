/*
 * What a fish request carries (MsgManager.RequestFish to LocalMsg): the uids of the equipped rod,
 * reel and lure, the rare-fish bonus and the base fish size bonus of the gear.
 */
public class ReqFishData
{
    public long m_nRodUID;
    public long m_nReelUID;
    public long m_nLureUID;
    public float m_fRare;
    public float m_fBaseSize;

    public ReqFishData(long rodUID, long reelUID, long lureUID, float rare, float baseSize)
    {
        m_nRodUID = rodUID;
        m_nReelUID = reelUID;
        m_nLureUID = lureUID;
        m_fRare = rare;
        m_fBaseSize = baseSize;
    }
}
