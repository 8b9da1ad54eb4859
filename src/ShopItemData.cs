/*
 * An item of any kind as the shop shows it: its display name, taken from the item's id.
 */
public class ShopItemData
{
    public string m_strName;

    public ShopItemData(ItemRodData data)  { m_strName = LocalizationFish.Get(data.m_strID); }
    public ShopItemData(ItemReelData data) { m_strName = LocalizationFish.Get(data.m_strID); }
    public ShopItemData(ItemBaitData data) { m_strName = LocalizationFish.Get(data.m_strID); }
    public ShopItemData(ItemLineData data) { m_strName = LocalizationFish.Get(data.m_strID); }
    public ShopItemData(ItemEtcData data)  { m_strName = LocalizationFish.Get(data.m_strID); }
}
