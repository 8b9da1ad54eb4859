/*
 * The request packet GetAquaFishes: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqGetAquaFishes : BProtocolBase
{
    public override ushort PacketID()
    {
        return 107;
    }
}
