/*
 * Effect sound ids; EFFECT_SOUND_MAX (4) counts the valid sounds and leaves out Invalid.
 */
using UnityEngine;

public enum AQUA_EFFECT_SOUND
{
    Invalid = -1,

    TouchFish = 0,
    MoveFish = 1,
    ResultMark = 2,
    FishStruggling = 3,
    
    EFFECT_SOUND_MAX = 4
};
