/*
 * A single static damage value shared globally, with no instance needed.
 */
using UnityEngine;

public class FightingProcData
{
    public static float fDamage;
}
