/*
 * The response packet FishBookReward: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResFishBookReward : FishingResBase
{
    public override ushort PacketID()
    {
        return 136;
    }
}
