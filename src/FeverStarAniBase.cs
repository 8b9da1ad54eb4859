/*
 * Base for a timed animation step with scale, position, color, speed and an end flag.
 */
using UnityEngine;

public class FeverStarAniBase
{
	public float m_fStartTime;
	public float m_fKeepTime;
	public float m_fSpeed;
	public float m_fAccel;
	public Vector3 m_vt3CurScale;
	public Vector3 m_vt3CurPos;
	public Color m_colCurAlpha;
	public FEVER_ANITYPE m_eType;
	public bool m_bAniEnd = false;

	/// <summary>
	/// The base step does nothing, so m_bAniEnd stays false unless a subclass's override sets it.
	/// </summary>
	public virtual void Upate( float fCurTime , float fDeltaTime )
	{

	}
}
