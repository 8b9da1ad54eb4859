using UnityEngine;
using DataTable;

public enum AchieveItemState
{
    NoneComplete = 0,
    AchieveComplete,
    RewardComplete
};
