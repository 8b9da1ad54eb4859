/*
 * The registry of packets: Register<T> keeps a maker for the packet's id (ProtocolList.Init
 * registers them all), and Make gives a new packet of a registered id, or null.
 */
using System;
using System.Collections.Generic;

public class BProtocolMaker
{
    static Dictionary<ushort, Func<BProtocolBase>> m_dicMaker = new Dictionary<ushort, Func<BProtocolBase>>();

    public static void Register<T>() where T : BProtocolBase, new()
    {
        m_dicMaker[new T().PacketID()] = () => new T();
    }

    public static BProtocolBase Make(ushort id)
    {
        Func<BProtocolBase> maker;
        return m_dicMaker.TryGetValue(id, out maker) ? maker() : null;
    }
}
