/*
 * The base of the server's response packets: the return code, 0 when the request went through,
 * negative for an error (-2 not enough jewels, -3 not enough gold). It is tag 1 and "m1";
 * each response's own fields follow from tag 2 and "m2".
 */
public class FishingResBase : BProtocolBase
{
    BCryptInt __iReturnCode = new BCryptInt();

    public int m_iReturnCode { get { return __iReturnCode.val; } set { __iReturnCode.val = value; } }

    public bool IsReturnFail { get { return m_iReturnCode != 0; } }

    public bool IsReturn(int code)
    {
        return m_iReturnCode == code;
    }

    public override bool Read(BProtocolStreamRead s)
    {
        return s.Read(__iReturnCode, 1);
    }

    public override bool Write(BProtocolStreamWrite s)
    {
        return s.Write(__iReturnCode, 1);
    }

    public override void Read(JSONObject json)
    {
        m_iReturnCode = (int)json["m1"].n;
    }

    public override void Write(JSONObject json)
    {
        json.SetField("m1", m_iReturnCode);
    }

    public override void SetCrypt()
    {
        base.SetCrypt();

        __iReturnCode.SetCrypt();
    }
}
