/*
 * MonoBehaviour with an empty Awake and no behaviour of its own.
 */
using UnityEngine;

public class GiftType : MonoBehaviour
{

	void Awake ()
	{
	}

}
