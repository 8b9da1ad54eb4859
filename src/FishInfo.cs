/*
 * Holds one fish record, copying the fishid, length, score, star, suc and time fields of a
 * Json.Value into typed members.
 */
using UnityEngine;

public class FishInfo {
	public string m_fishid;
	public float m_fLength;
	public string m_score;
	public int m_nStar;
	public int m_nSuccess;
	public int m_nUseTime;
	public FishInfo(Json.Value value)
	{
        m_fishid = value["fishid"].asString();
		m_fLength = value["length"].asFloat();
		// The score stays a string, while star, suc and time are read as ints.
		m_score = value["score"].asString();
		m_nStar = value["star"].asInt(); 
        m_nSuccess = value["suc"].asInt();
        m_nUseTime = value["time"].asInt();
	}
}
