/*
 * A MonoBehaviour whose constructor, Start and Update all have empty bodies.
 */
using UnityEngine;


public class UI_EquipDetailInfo : MonoBehaviour
{
    public UI_EquipDetailInfo()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
