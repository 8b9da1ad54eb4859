/*
 * Chest ranks; Nil is -1, so a default ChestType is King.
 */
using UnityEngine;

public enum ChestType
{
	Nil = -1,
	King = 0,
	Silver,
	Copper,
}
