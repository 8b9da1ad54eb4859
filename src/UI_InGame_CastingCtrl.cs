/*
 * The casting part of the fishing UI: the casting gauge panel, shown while a cast is aimed (the
 * in-game menu keeps its buttons off meanwhile).
 */
using UnityEngine;

public class UI_InGame_CastingCtrl : MonoBehaviour
{
    public GameObject m_goCastingUIPanel;
}
