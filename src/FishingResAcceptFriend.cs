/*
 * The response packet AcceptFriend: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResAcceptFriend : FishingResBase
{
    public override ushort PacketID()
    {
        return 112;
    }
}
