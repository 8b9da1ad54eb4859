/*
 * Holds one present row from a JSON record: a map ID, a reward ID and two boss-ratio floats, one
 * original and one addition. Each value sits in a private BCrypt wrapper behind a public property,
 * and the constructor fills them from keys t1 to t4.
 */
using UnityEngine;

public class PresentData
{

#region Variable
	private BCryptString _MapId;
	public string m_MapId		{ get { return _MapId.val; } set { _MapId.val = value; } }
	private BCryptString _RewardId;
	public string m_RewardId		{ get { return _RewardId.val; } set { _RewardId.val = value; } }
	private BCryptFloat _BossRatioOriginal;
	public float m_BossRatioOriginal		{ get { return _BossRatioOriginal.val; } set { _BossRatioOriginal.val = value; } }
	private BCryptFloat _BossRatioAddition;
	public float m_BossRatioAddition		{ get { return _BossRatioAddition.val; } set { _BossRatioAddition.val = value; } }

#endregion


#region Constructor
		/// <summary>
		/// The wrappers must be created before assignment, because each setter writes through val.
		/// </summary>
		public PresentData(Json.Value value)
	{
		_MapId = new BCryptString(true);
		_RewardId = new BCryptString(true);
		_BossRatioOriginal = new BCryptFloat(true);
		_BossRatioAddition = new BCryptFloat(true);

			m_MapId = value["t1"].asString();
		m_RewardId = value["t2"].asString();
		// Both ratios are stored exactly as read. The constructor does not combine or check them.
		m_BossRatioOriginal = value["t3"].asFloat();
		m_BossRatioAddition = value["t4"].asFloat();
	}
#endregion

}
