/*
 * The response packet MoveAquaFish2: registered with BProtocolMaker (ProtocolList), it carries only the return code.
 */
public class FishingResMoveAquaFish2 : FishingResBase
{
    public override ushort PacketID()
    {
        return 116;
    }
}
