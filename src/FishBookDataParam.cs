using UnityEngine;

public class FishBookDataParam
{
    public string   m_strMainBookID;            // 바이어스 키값
    public int      m_iGotFishCount;            // 확보 물고기 수
    public int      m_iCompleteCnt;             // 완성된 확장도감 수
    public int      m_iRewardGrade;             // 보상 등급
    public int      m_iGotFishGrade;            // 물고기 등급
    public bool     m_bBookComplete;            // 도감을 완료했는지?
    public bool     m_bRewardComplete;          // 완림한 현재 등급에서 보상을 모두 받았는지?

    public int      m_iCurrIdx   ;              // 현재 편집중인 항목
    public int      m_iNextIdx;                 // 수집해야할 다음 항목

    public FishBookData m_data;

    public void Init()
    {
        m_strMainBookID = string.Empty;
        m_iGotFishCount = 0;
        m_iCompleteCnt = 0;
        m_iGotFishGrade = 1;
        m_iRewardGrade = 1;
        m_bBookComplete = false;
        m_bRewardComplete = false;    
    }
}
