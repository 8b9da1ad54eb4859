/*
 * The request packet MissionFishReward: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqMissionFishReward : BProtocolBase
{
    public override ushort PacketID()
    {
        return 129;
    }
}
