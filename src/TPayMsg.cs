/*
 * Holds one in-game payment record. Its values are stored in BCryptInt and BCryptString wrappers
 * and read or written through plain Int32 and string properties. SetCrypt calls the base class
 * first and then each wrapper's SetCrypt.
 */
using System;


public class TPayMsg : BProtocolBase
    {
    BCryptInt __iPayType = new BCryptInt();//결제 타입   1.친구초대(2.광고) 3.꽝 방지 4.오락실 결제
    BCryptInt __iAddCash = new BCryptInt();//결제 하면0
    BCryptInt __iAddGold = new BCryptInt();//결제 하면 0
    BCryptInt __iAddEnergy = new BCryptInt();//결제 3               
    BCryptString __strSrc = new BCryptString(); //nNowCash,nCostCash	
	/// <summary>
	/// The stream and JSON Read and Write overrides do nothing and report success, so these values
	/// never pass through them; PacketID returns 0.
	/// </summary>
	public override Boolean Read(BProtocolStreamRead s){	return true;	}
	public override Boolean Write(BProtocolStreamWrite stream){	return true;	}
	
	public override UInt16 PacketID() {	return 0;}

    public override void Read(JSONObject json) { }
    public override void Write(JSONObject json) { }
    
    public override void SetCrypt()
    {
        base.SetCrypt();

        __iPayType.SetCrypt();
        __iAddCash.SetCrypt();
        __iAddGold.SetCrypt();
        __iAddEnergy.SetCrypt();
        __strSrc.SetCrypt();
    }

    /// <summary>
    /// 결제 타입   1.친구초대(2.광고) 3.꽝 방지
    /// </summary>
    public Int32 m_nPayType { get { return __iPayType.val; } set { __iPayType.val = value; } }

    /// <summary>
    /// 결제 하면 0
    /// </summary>
    public Int32 m_nAddCash { get { return __iAddCash.val; } set { __iAddCash.val = value; } }

    /// <summary>
    /// 결제 하면 0
    /// </summary>
    public Int32 m_nAddGold { get { return __iAddGold.val; } set { __iAddGold.val = value; } }

    /// <summary>
    /// 결제 3
    /// </summary>
    public Int32 m_nAddEnergy { get { return __iAddEnergy.val; } set { __iAddEnergy.val = value; } }

    
    /// <summary>
    /// Reads and writes go through the wrapper's val, like the other properties.
    /// </summary>
    public string m_strSrc { get { return __strSrc.val; } set { __strSrc.val = value; } }
}
