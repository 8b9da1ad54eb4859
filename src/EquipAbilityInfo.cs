/*
 * The fishing abilities of a set of gear, summed from the table rows of the parts set into it:
 * rod and reel damage (raised by the item's upgrade), line tension and length, the lure's fish
 * size and rarity (percent), the rod and reel options (fractions) and the boosters.
 */
public class EquipAbilityInfo
{
    public int BaseRodDamage { get; private set; }
    public int BaseReelDamage { get; private set; }
    public float BaseLineTension { get; private set; }
    public float BaseLineLength { get; private set; }
    public float BaseFishSize { get; private set; }
    public float BaseFishRare { get; private set; }

    public float CommonOptionBig { get; private set; }
    public float CommonOptionRare { get; private set; }
    public float CommonOptionStunGaugeBonus { get; private set; }

    public float BoosterBig { get; private set; }
    public float BoosterRare { get; private set; }
    public float BoosterStrunGaugeBonus { get; private set; }

    public void SetRod(ItemRodData data, string strOption, int iUpgrade)
    {
        BaseRodDamage = (int)(data.m_fDamage * (1f + GameData.GetUpgradeBonusDamage(iUpgrade)));
        AddOption(strOption);
    }

    public void SetReel(ItemReelData data, string strOption, int iUpgrade)
    {
        BaseReelDamage = (int)(data.m_fDamage * (1f + GameData.GetUpgradeBonusDamage(iUpgrade)));
        AddOption(strOption);
    }

    public void SetLure(ItemBaitData data)
    {
        BaseFishSize = data.m_fFishSize;
        BaseFishRare = data.m_fFishRare;
    }

    public void SetLine(ItemLineData data)
    {
        BaseLineTension = data.m_fTension;
        BaseLineLength = data.m_fLength;
    }

    public void SetBooster(ItemEtcData[] arrData)
    {
        foreach (ItemEtcData data in arrData)
        {
            BoosterBig += data.m_fBoostBig;
            BoosterRare += data.m_fBoostRare;
            BoosterStrunGaugeBonus += data.m_fBoostStun;
        }
    }

    void AddOption(string strOption)
    {
        foreach (RodOptionValue option in GameData.ParsingRodOption(strOption))
        {
            float fValue = GameData.GetRodOptionValue(option);
            switch (option.key)
            {
                case "Big":
                    CommonOptionBig += fValue;
                    break;
                case "Rare":
                    CommonOptionRare += fValue;
                    break;
                case "Stun":
                    CommonOptionStunGaugeBonus += fValue;
                    break;
            }
        }
    }
}
