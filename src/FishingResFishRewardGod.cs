/*
 * The response packet FishRewardGod: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResFishRewardGod : FishingResBase
{
    public override ushort PacketID()
    {
        return 134;
    }
}
