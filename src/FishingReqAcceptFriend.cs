/*
 * The request packet AcceptFriend: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqAcceptFriend : BProtocolBase
{
    public override ushort PacketID()
    {
        return 111;
    }
}
