/*
 * Holds one payment row from a JSON record: a string index plus three integers for the consumer
 * price, the purchase count and the give count. Each value sits in a private BCrypt wrapper behind
 * a public property, and the constructor fills them from keys t1 to t4.
 */
using UnityEngine;

public class PayData
{

#region Variable
	private BCryptString     __sIndex;
	public string     m_sIndex		{ get { return __sIndex.val; } set { __sIndex.val = value; } }
	private BCryptInt     __iConsumerPrices;
	public int     m_iConsumerPrices		{ get { return __iConsumerPrices.val; } set { __iConsumerPrices.val = value; } }
	private BCryptInt     __iGetNumberPurchase;
	public int     m_iGetNumberPurchase		{ get { return __iGetNumberPurchase.val; } set { __iGetNumberPurchase.val = value; } }
	private BCryptInt     __iGiveNumber;
	public int     m_iGiveNumber		{ get { return __iGiveNumber.val; } set { __iGiveNumber.val = value; } }

#endregion


#region Constructor
		public PayData(Json.Value value)
	{
		// The wrappers must exist before the property setters below write through their val.
		__sIndex = new BCryptString(true);
		__iConsumerPrices = new BCryptInt(true);
		__iGetNumberPurchase = new BCryptInt(true);
		__iGiveNumber = new BCryptInt(true);

			// The index is read as a string from t1 and is not parsed as a number.
			m_sIndex = value["t1"].asString();
		m_iConsumerPrices = value["t2"].asInt();
		m_iGetNumberPurchase = value["t3"].asInt();
		m_iGiveNumber = value["t4"].asInt();
	}
#endregion

}
