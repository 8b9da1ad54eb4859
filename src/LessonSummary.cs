/*
 * The lesson summary picture of the NPC dialog ("UI/Tut/Tut_Test"): one child per in-game lesson,
 * in UserInfo.LessonInGame order from LessonCasting; EnableSummaryObject shows the current
 * lesson's child only, DisableSummaryObject hides them all.
 */
using UnityEngine;

public class LessonSummary : MonoBehaviour
{
    public Transform mTm;
    public GameObject mGo;

    void Awake()
    {
        mTm = transform;
        mGo = gameObject;
    }

    public void EnableSummaryObject()
    {
        int iLesson = (int)UserInfo.eCurrLesson_InGame - (int)UserInfo.LessonInGame.LessonCasting;

        for (int i = 0; i < mTm.childCount; i++)
        {
            mTm.GetChild(i).gameObject.SetActive(i == iLesson);
        }
    }

    public void DisableSummaryObject()
    {
        for (int i = 0; i < mTm.childCount; i++)
        {
            mTm.GetChild(i).gameObject.SetActive(false);
        }
    }
}
