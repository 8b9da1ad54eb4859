/*
 * The response packet FishReward: the return code for a landed fish; when it went through,
 * PhantomLoadFromService.ParseData_FishRecord records the fish of the request.
 */
public class FishingResFishReward : FishingResBase
{
    public override ushort PacketID()
    {
        return 104;
    }
}
