/*
 * Achievement item progress: none, achieved, then reward collected, numbered 0 to 2.
 */
using UnityEngine;

public enum AchieveItemState
{
    NoneComplete = 0,
    AchieveComplete,
    RewardComplete
};
