/*
 * A row of the black list of devices (BlackUserData): a device id that may not play.
 */
using Json;

public class BlackUserData
{
    public BlackUserData(Value value)
    {
        m_strUserID = value["t1"].asString();
    }

    BCryptString __strUserID = new BCryptString(true);
    public string m_strUserID
    {
        get { return __strUserID.val; }
        set { __strUserID.val = value; }
    }
}
