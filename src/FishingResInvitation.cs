/*
 * The response packet Invitation: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResInvitation : FishingResBase
{
    public override ushort PacketID()
    {
        return 126;
    }
}
