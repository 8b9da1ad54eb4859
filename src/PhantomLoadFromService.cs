/*
 * Applies a server response for a purchase-type action to local state, and separately records a
 * caught fish. ParseData_BuyItem returns early on a failed response. Otherwise it dispatches on
 * m_strAction: each branch deducts the response's m_iCash and m_iGold through MsgManager.AddCash
 * and AddGold with negated amounts, then updates items, events, slot size or analytics as that
 * action needs. LastBuyItemId is set for every non-failed response, including actions no branch
 * handles. ParseData_FishRecord builds a FishingRecord from the request and saves user data at
 * once.
 */
using System.Text;
using UnityEngine;

/// <summary>
/// 实现某个服务器端指令的解析
/// </summary>
public class PhantomLoadFromService
{
    /// <summary>
    /// 购买道具结果
    /// </summary>
    public static void ParseData_BuyItem(FishingResBuyCashItem res, FishingReqBuyCashItem req)
    {
        // A failed response changes nothing, not even LastBuyItemId.
        if (res.IsReturnFail)
        {
            return;
        }
        // The response carries the amounts paid as positive numbers; each branch negates them. For
        // example, cash 30 and gold 0 become AddCash(-30) and AddGold(0).
        int cash = res.m_iCash;
        int gold = res.m_iGold;

        if ("BUY_ITEM" == res.m_strAction)
        {   
            // The item kind only selects the reason string, since every branch deducts the same
            // amounts. An item ID matching none of the five kinds is not charged, but it is still
            // added below.
            if (GameData.IsRod(res.m_strItemID))
            {
                byte[] ResonBytes = Encoding.UTF8.GetBytes("购买鱼竿");
                // Encoding to UTF-8 bytes and decoding back yields the same string as the literal.
                string strReson = Encoding.UTF8.GetString(ResonBytes, 0, ResonBytes.Length);
                Singleton<MsgManager>.Instance.AddCash(strReson, -cash);
                Singleton<MsgManager>.Instance.AddGold(strReson, -gold);
            }
            else if (GameData.IsReel(res.m_strItemID))
            {                
                byte[] ResonBytes = Encoding.UTF8.GetBytes("购买卷线轮");
                string strReson = Encoding.UTF8.GetString(ResonBytes, 0, ResonBytes.Length);
                Singleton<MsgManager>.Instance.AddCash(strReson, -cash);
                Singleton<MsgManager>.Instance.AddGold(strReson, -gold);
            }
            else if (GameData.IsLure(res.m_strItemID))
            {
                byte[] ResonBytes = Encoding.UTF8.GetBytes("购买鱼饵");
                string strReson = Encoding.UTF8.GetString(ResonBytes, 0, ResonBytes.Length);
                Singleton<MsgManager>.Instance.AddCash(strReson, -cash);
                Singleton<MsgManager>.Instance.AddGold(strReson, -gold);
            }
            else if (GameData.IsLine(res.m_strItemID))
            {
                byte[] ResonBytes = Encoding.UTF8.GetBytes("购买鱼线");
                string strReson = Encoding.UTF8.GetString(ResonBytes, 0, ResonBytes.Length);
                Singleton<MsgManager>.Instance.AddCash(strReson, -cash);
                Singleton<MsgManager>.Instance.AddGold(strReson, -gold);
            }
            else if (GameData.IsBooster(res.m_strItemID))
            {
                byte[] ResonBytes = Encoding.UTF8.GetBytes("购买药水");
                string strReson = Encoding.UTF8.GetString(ResonBytes, 0, ResonBytes.Length);
                Singleton<MsgManager>.Instance.AddCash(strReson, -cash);
                Singleton<MsgManager>.Instance.AddGold(strReson, -gold);
            }


            // Items are matched by the UID the server returned. A new UID creates an item with the
            // server's count and attribute string at upgrade 0. A known UID only has its count
            // raised by the bought amount.
            FishingItem item = UserInfo.Instance.GetItem(res.m_nItemUID);
            if (item == null)
            {   // add
                item = new FishingItem();

                item.m_nItemUID = res.m_nItemUID;
                item.m_strItemID = res.m_strItemID;
                item.m_iCount = res.m_iItemCount;
                item.m_strAttr = res.m_strItemAttr;
                item.m_iUpgrade = 0;

                UserInfo.Instance.AddItem_Enhance(item);
            }
            else
            {   // buy another
                item.m_iCount += res.m_iItemCount;
            }



            // A separate analytics record is sent for each currency that was actually charged, so
            // a mixed price logs twice.
            if (cash != 0)
            {
                DataEyeSDK.Instance.BuyItem(res.m_strItemID, res.m_iItemCount, cash, "钻石", "背包");
            }
            if (gold != 0)
            {
                DataEyeSDK.Instance.BuyItem(res.m_strItemID, res.m_iItemCount, gold, "金币", "背包");
            }
        }
        else if ("BUY_TICKET" == res.m_strAction)
        {
            Singleton<MsgManager>.Instance.AddCash("购买关卡", -cash);
            Singleton<MsgManager>.Instance.AddGold("购买关卡", -gold);
            // The event is keyed by the request's item ID, not the response's. It is stamped with
            // the string from GetLeftTimeDateStr(0).
            UserInfo.Instance.AppendEvent(req.m_strItemID, UnityUtil.GetLeftTimeDateStr(0));            
        }
        else if ("REFRESH_DAILYQUEST" == res.m_strAction)
        {
            Singleton<MsgManager>.Instance.AddCash("刷新日常任务", -cash);
            Singleton<MsgManager>.Instance.AddGold("刷新日常任务", -gold);
            if (DebugSwitch.bOn)
            {
                Debug.Log("ACTION_REFRESH_DAILYQUEST");
            }
        }
        else if ("UPGRADE_ITEM" == res.m_strAction)
        {
            Singleton<MsgManager>.Instance.AddCash("装备强化", -cash);
            Singleton<MsgManager>.Instance.AddGold("装备强化", -gold);

            FishingItem item = UserInfo.Instance.GetItem(res.m_nItemUID);
            // The upgrade level and attribute string are replaced with the server's values, not
            // computed locally.
            item.m_iUpgrade = res.m_iItemUpgrade;
            item.m_strAttr = res.m_strItemAttr;
        }
        else if ("BUY_INVENSLOT" == res.m_strAction)
        {
            Singleton<MsgManager>.Instance.AddCash("背包扩充", -cash);
            Singleton<MsgManager>.Instance.AddGold("背包扩充", -gold);

            DataEyeSDK.Instance.OnEvent("背包扩充", res.m_iSlotSize.ToString());
        
            if (DebugSwitch.bOn)
            {
                Debug.Log("ACTION_BUY_INVENSLOT: " + res.m_iSlotSize);
            }
            // The server's slot size is stored as an absolute value.
            UserInfo.Data.m_iSlotRod = res.m_iSlotSize;
            if (DebugSwitch.bOn)
            {
                Debug.Log("UserInfo.Data.m_iSlotRod = " + UserInfo.Data.m_iSlotRod);
            }
        }
        else if ("REPAIR_ROD" == res.m_strAction)
        {
            if (DebugSwitch.bOn)
            {
                Debug.Log("ACTION_REPAIR_ROD");
            }
            FishingItem item = UserInfo.Instance.GetItem(res.m_nItemUID);
            if (item != null)
            {
                // A repair sets the count to the server's value rather than adding to it. The
                // charge below applies even when the item is not found.
                item.m_iCount = res.m_iItemCount;
                if (DebugSwitch.bOn)
                {
                    Debug.Log("Repair Rod: uid=" + item.m_nItemUID + ", id=" + item.m_strItemID + ", count=" + item.m_iCount);
                }
            }
            Singleton<MsgManager>.Instance.AddCash("修复鱼竿", -cash);
            Singleton<MsgManager>.Instance.AddGold("修复鱼竿", -gold);
        }

        // Recorded for every non-failed response, whichever branch ran.
        UserInfo.Instance.LastBuyItemId = res.m_strItemID;
    }

    //------------------------------------------------
    public static void ParseData_FishRecord(FishingResFishReward res, FishingReqFishReward req)
    {
        if (!res.IsReturnFail)
        {
            // The record takes the fish ID and length from the request and today's date from
            // GetDate8Now.
            FishingRecord record = new FishingRecord();
            record.m_strFishID = req.m_strFishID;
            record.m_fFishLength = req.m_fFishLength;
            record.m_strDate = UnityUtil.GetDate8Now();
            if (DebugSwitch.UserLog)
            {
                Debug.Log("捕获钓鱼数据存档:" + record.m_strFishID);
            }
            UserInfo.Instance.AppendFish(record);
            // Saved immediately so the catch persists without waiting for a later save.
            UserInfo.SaveNow();
        }
    }
}
