/*
 * The response packet GameReset: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResGameReset : FishingResBase
{
    public override ushort PacketID()
    {
        return 124;
    }
}
