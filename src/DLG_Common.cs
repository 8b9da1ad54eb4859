/*
 * Mode, input, style, NPC and text placement choices for dialogs.
 */
using UnityEngine;

public enum DIALOG_MODE
{
    FirstStage = 0,
    Tut_Main,
    Tut_InGame,
    WorldMap,
    PreQuest,
    PostQuest,
    CUSTOM
}

public enum Dialog_InputType
{
    Nil = 0,
    Default,
    BlackScreen,
    OtherObject
}

public enum Dialog_Style
{
    Nil = 0,
    Full,
    Float,
    Warning,
    ArrowText
}

public enum Dialog_NpcType
{
    /// <summary>
    /// Nil is -1, so a default Dialog_NpcType is Angel_Large, not Nil.
    /// </summary>
    Nil = -1,

    Angel_Large = 0,
    Angel_Small,
    Eva,
    ThunderBro,
    WaterMan,
    BlackHill,
    MaterWang,
}

public enum Dialog_ContentPlace
{
    Left = 0,
    Right,
    Center
}
