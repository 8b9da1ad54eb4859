/*
 * The request packet SellAquaFish2: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqSellAquaFish2 : BProtocolBase
{
    public override ushort PacketID()
    {
        return 105;
    }
}
