/*
 * The request packet FishRewardGod: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqFishRewardGod : BProtocolBase
{
    public override ushort PacketID()
    {
        return 133;
    }
}
