/*
 * The request packet FishBookReward: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqFishBookReward : BProtocolBase
{
    public override ushort PacketID()
    {
        return 135;
    }
}
