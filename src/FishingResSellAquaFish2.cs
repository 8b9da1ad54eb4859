/*
 * The response packet SellAquaFish2: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResSellAquaFish2 : FishingResBase
{
    public override ushort PacketID()
    {
        return 106;
    }
}
