/*
 * The response packet MissionFishReward: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResMissionFishReward : FishingResBase
{
    public override ushort PacketID()
    {
        return 130;
    }
}
