/*
 * The response packet InvitationGetList: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResInvitationGetList : FishingResBase
{
    public override ushort PacketID()
    {
        return 132;
    }
}
