/*
 * What a fish request carries (MsgManager.RequestFish to LocalMsg): of the equipped gear's uids
 * and bonuses, the rare-fish bonus is what the answer uses.
 */
public class ReqFishData
{
    public float m_fRare;

    public ReqFishData(long rodUID, long reelUID, long lureUID, float rare, float baseSize)
    {
        m_fRare = rare;
    }
}
