/*
 * The response packet GetAquaFishes: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResGetAquaFishes : FishingResBase
{
    public override ushort PacketID()
    {
        return 108;
    }
}
