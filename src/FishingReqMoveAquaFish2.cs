/*
 * The request packet MoveAquaFish2: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqMoveAquaFish2 : BProtocolBase
{
    public override ushort PacketID()
    {
        return 115;
    }
}
