/*
 * The request packet SellItem: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqSellItem : BProtocolBase
{
    public override ushort PacketID()
    {
        return 117;
    }
}
