/*
 * The request packet Invitation: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqInvitation : BProtocolBase
{
    public override ushort PacketID()
    {
        return 125;
    }
}
