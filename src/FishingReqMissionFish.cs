/*
 * The request packet MissionFish: registered with BProtocolMaker (ProtocolList), it carries no fields the game reads.
 */
public class FishingReqMissionFish : BProtocolBase
{
    public override ushort PacketID()
    {
        return 127;
    }
}
