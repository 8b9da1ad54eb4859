/*
 * The constants of the fight model that EquipUtil turns gear into: the tension scale, the range
 * of the line power and the reel gear ratios it maps onto.
 */
public class EquipData
{
    public const float fTensionConst = 2.0f;
    public const float fSecPowerMin = 20.0f;
    public const float fSecPowerMax = 600.0f;
    public const float fGearRatioMin = 3.0f;
    public const float fGearRatioMax = 6.0f;
    public const float fInvGearRatioMin = 0.4f;
    public const float fInvGearRatioMax = 1.0f;
}
