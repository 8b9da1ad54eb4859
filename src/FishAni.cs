/*
 * Fixed table of five fish animation names, indexed 0 to 4.
 */
using UnityEngine;

public class FishAni
{
    public static readonly string[] strAni = new string[5] { "ani_swim", "ani_jump", "ani_splash", "ani_scamper", "ani_jump_high" };
}
