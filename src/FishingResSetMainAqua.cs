/*
 * The response packet SetMainAqua: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResSetMainAqua : FishingResBase
{
    public override ushort PacketID()
    {
        return 114;
    }
}
