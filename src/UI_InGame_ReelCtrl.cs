/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;

public class UI_InGame_ReelCtrl : MonoBehaviour {
}
