/*
 * The request packet SetMainAqua: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqSetMainAqua : BProtocolBase
{
    public override ushort PacketID()
    {
        return 113;
    }
}
