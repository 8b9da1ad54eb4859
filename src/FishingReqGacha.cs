/*
 * The request packet Gacha: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqGacha : BProtocolBase
{
    public override ushort PacketID()
    {
        return 119;
    }
}
