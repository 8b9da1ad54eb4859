/*
 * The water surface's sprite-sheet animation: its texture holds m_iTotRowNum x m_iTotColumnNum
 * frames, shown in turn at m_iAniFramePerSec by mapping the surface onto one frame at a time.
 * RemapSpriteUV maps the surface anew (DayNightCycle calls it after it swaps the water mesh),
 * from the first frame.
 */
using UnityEngine;

public class SpriteTexObject : MonoBehaviour
{
    public int m_iTotRowNum = 4;
    public int m_iTotColumnNum = 4;
    public int m_iAniFramePerSec = 10;

    private Material m_mtrlSprite;
    private int m_iFrame;
    private float m_fAccumAniTime;

    void Start()
    {
        RemapSpriteUV();
    }

    void Update()
    {
        m_fAccumAniTime += Time.deltaTime;

        if( m_fAccumAniTime < 1f / m_iAniFramePerSec )
            return;

        m_fAccumAniTime = 0f;
        m_iFrame = ( m_iFrame + 1 ) % ( m_iTotRowNum * m_iTotColumnNum );
        SetFrameUV();
    }

    public void RemapSpriteUV()
    {
        m_mtrlSprite = renderer.material;
        m_mtrlSprite.mainTextureScale = new Vector2( 1f / m_iTotColumnNum, 1f / m_iTotRowNum );

        m_iFrame = 0;
        m_fAccumAniTime = 0f;
        SetFrameUV();
    }

    // Frames run left to right, then down the rows from the top one.
    void SetFrameUV()
    {
        int iColumn = m_iFrame % m_iTotColumnNum;
        int iRow = m_iFrame / m_iTotColumnNum;

        m_mtrlSprite.mainTextureOffset = new Vector2( (float)iColumn / m_iTotColumnNum, 1f - (float)( iRow + 1 ) / m_iTotRowNum );
    }
}
