/*
 * The camera that renders the aquarium behind the main screen, on the AquaBackgroundCamera child
 * of UI/UI_Main/AquaPrefab (CreateAquaScene). Init takes the fish to show; BeginLoadFish loads
 * them through CreateFish under this camera and calls back once every fish has come in.
 */
using System.Collections.Generic;
using UnityEngine;

public class AquaRenderCamera : MonoBehaviour
{
    public delegate void DelegateLoadFishComplete();

    List<string> m_listFishID = new List<string>();

    public void Init(List<string> listFishID)
    {
        m_listFishID = listFishID;
    }

    public void BeginLoadFish(DelegateLoadFishComplete delComplete)
    {
        int iLeft = m_listFishID.Count;
        for (int i = 0; i < m_listFishID.Count; i++)
        {
            CreateFish.Instance.LoadFish(m_listFishID[i], (GameObject goFish) =>
            {
                if (goFish != null)
                {
                    goFish.transform.parent = transform;
                    goFish.transform.localPosition = new Vector3(0f, 0f, 10f);
                }
                iLeft--;
                if (iLeft == 0 && delComplete != null)
                {
                    delComplete();
                }
            });
        }
    }
}
