/*
 * The request packet GameReset: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqGameReset : BProtocolBase
{
    public override ushort PacketID()
    {
        return 123;
    }
}
