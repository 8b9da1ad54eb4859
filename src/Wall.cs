using System;
using UnityEngine;

public class Wall
{
	Vector2 m_a;
	Vector2 m_b;
	Vector2 m_n;

	public Wall( Vector2 a, Vector2 b )
	{
		m_a = a;
		m_b = b;

		m_n = UtilAI.Normalize( b - a );
		float fCash = m_n.x;
		m_n.x = -m_n.y;
		m_n.y = fCash;
	}

	public void DebugDraw()
	{
		Debug.DrawLine( m_a, m_b );

		Vector2 half = m_a + (m_b-m_a)/2f;
		Debug.DrawLine( half, half+m_n );
	}

	
	/// <summary> 첫번째 점 </summary>
	public Vector2 A
	{
		get { return m_a; }
	}

	/// <summary> 두번째 점 </summary>
	public Vector2 B
	{
		get { return m_b; }
	}

	/// <summary> 법선 벡터 </summary>
	public Vector2 N
	{
		get { return m_n; }
	}
}
