/*
 * Opens one of three pooled shop panels for energy, gold or diamonds, then sends an analytics
 * event with the panel's name and a source label. When the caller gives no source, the label comes
 * from the first true scene flag on UISceneManager, checked in a fixed order.
 */
using System;
using UnityEngine;

public sealed class UIBuyManager
{
	/// <summary>
	/// Runs when the manager is finalized and destroys the three shop panel objects held by their
	/// singletons.
	/// </summary>
	~UIBuyManager()
	{
		if (UI_BuyCharge.Instance != null)
		{
			UnityEngine.Object.Destroy(UI_BuyCharge.Instance.gameObject);
		}
		if (UI_BuyGod.Instance != null)
		{
			UnityEngine.Object.Destroy(UI_BuyGod.Instance.gameObject);
		}
		if (UI_BuyJewel.Instance != null)
		{
			UnityEngine.Object.Destroy(UI_BuyJewel.Instance.gameObject);
		}
	}

	public void ShowChargeUI(BuyType eType, string strEventParam = null)
	{
		string strEventName = string.Empty;
		// Scene flags are tested in priority order and the first true one wins. If none is true,
		// the parameter stays null and the event is sent without a source.
		if (strEventParam == null)
		{
			if (UISceneManager.IsAquariumList)
			{
				strEventParam = "水族箱列表";
			}
			else if (UISceneManager.IsTreasureChest)
			{
				strEventParam = "宝箱";
			}
			else if (UISceneManager.IsBagOrShop)
			{
				strEventParam = "背包商店";
			}
			else if (UISceneManager.IsInGame)
			{
				strEventParam = "钓鱼游戏中";
			}
			else if (UISceneManager.IsInMain)
			{
				strEventParam = "主界面";
			}
			else if (UISceneManager.IsInWorldMap)
			{
				strEventParam = "世界地图";
			}
			else if (UISceneManager.IsInAqua)
			{
				strEventParam = "水族箱里面";
			}
		}
		// An eType outside the three cases opens nothing and leaves the event name empty, but the
		// event at the end is still sent.
		switch (eType)
		{
		case BuyType.Energy:
		{
			UI_BuyCharge viewBuyCharge = UI_ViewPool.Instance.GiveTinyUI(VIEWType.UI_BuyCharge, CustomPrefix.Charge) as UI_BuyCharge;
			viewBuyCharge.Show();
			strEventName = "进入商城--体力";
			break;
		}
		case BuyType.Gold:
		{
			UI_BuyGod viewBuyGod = UI_ViewPool.Instance.GiveTinyUI(VIEWType.UI_BuyGod, CustomPrefix.Charge) as UI_BuyGod;
			viewBuyGod.Show();
			strEventName = "进入商城--金币";
			break;
		}
		case BuyType.Jewel:
		{
			UI_BuyJewel viewBuyJewel = UI_ViewPool.Instance.GiveTinyUI(VIEWType.UI_BuyJewel, CustomPrefix.Charge) as UI_BuyJewel;
			viewBuyJewel.Show();
			strEventName = "进入商城--钻石";
			break;
		}
		}
		DataEyeSDK.Instance.OnEvent(strEventName, strEventParam);
	}
}
