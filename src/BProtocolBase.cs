/*
 * The base of every protocol record and packet. A record writes its fields to a tagged binary
 * stream (BProtocolStreamWrite/Read) and to JSON; a packet with no fields keeps the base forms,
 * which write nothing. SetCrypt marks the record as kept with crypt (IsCrypt), so that its Set
 * methods put crypt back on the values they copy in.
 */
public class BProtocolBase
{
    bool m_bCrypt;

    public bool IsCrypt { get { return m_bCrypt; } }

    /// <summary>
    /// The packet's id in BProtocolMaker; 0 for a record that never goes on the wire by itself.
    /// </summary>
    public virtual ushort PacketID()
    {
        return 0;
    }

    public virtual bool Read(BProtocolStreamRead s)
    {
        return true;
    }

    public virtual bool Write(BProtocolStreamWrite s)
    {
        return true;
    }

    public virtual void Read(JSONObject json)
    {
    }

    public virtual void Write(JSONObject json)
    {
    }

    public virtual void SetCrypt()
    {
        m_bCrypt = true;
    }
}
