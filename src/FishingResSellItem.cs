/*
 * The response packet SellItem: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResSellItem : FishingResBase
{
    public override ushort PacketID()
    {
        return 118;
    }
}
