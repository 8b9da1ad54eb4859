/*
 * The request packet Fish: asks which fish bites. The answer, a FishingResFish, comes back
 * through a ResFunc (MsgManager.RequestFish hands the gear to LocalMsg with it).
 */
public class FishingReqFish : BProtocolBase
{
    public delegate void ResFunc(FishingResFish res);

    public override ushort PacketID()
    {
        return 101;
    }
}
