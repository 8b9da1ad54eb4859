/*
 * The response packet Gacha: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResGacha : FishingResBase
{
    public override ushort PacketID()
    {
        return 120;
    }
}
