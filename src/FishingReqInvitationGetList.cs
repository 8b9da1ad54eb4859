/*
 * The request packet InvitationGetList: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqInvitationGetList : BProtocolBase
{
    public override ushort PacketID()
    {
        return 131;
    }
}
