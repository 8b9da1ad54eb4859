/*
 * A row of the black list of package signatures (BlackPacketSigData): the signature of a cracked
 * build.
 */
using Json;

public class BlackPacketSigData
{
    public BlackPacketSigData(Value value)
    {
        m_strSigID = value["t1"].asString();
    }

    BCryptString __strSigID = new BCryptString(true);
    public string m_strSigID
    {
        get { return __strSigID.val; }
        set { __strSigID.val = value; }
    }
}
