/*
 * The response packet EventReward: the return code for a quest or achievement reward
 * (-2: not enough jewels to skip the quest).
 */
public class FishingResEventReward : FishingResBase
{
    public override ushort PacketID()
    {
        return 122;
    }
}
