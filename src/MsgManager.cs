/*
 * Routes game actions such as fishing requests, achievement rewards, aquarium changes, currency
 * spending and real-money purchases to the LocalMsg singleton, but only while the m_bLocal flag is
 * set. When the flag is off, these methods do nothing or return a neutral default. Init must run
 * first, because m_bLocal starts false and every method except Init and ConfirmConsumeCash checks
 * it. Spending goes through SpendMoney, which checks the balance and either opens the charge UI or
 * deducts the price and runs the caller's continuation. AddCash, AddGold and AddEnergy are the
 * shared path for balance changes: each applies the change through LocalMsg and, on success,
 * reports the new balance to DataEyeSDK.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

//--------------------------------------------------------------------
public class MsgManager
{
    //--------------------------------------------------------------------
    public MsgManager()
    {
    }

    //--------------------------------------------------------------------
    public void Init()
    {
        // Init is the only place that sets the flag. Until it runs, the gated methods skip their
        // work, and the Add methods return true without changing anything.
        m_bLocal = true;
    }

    //--------------------------------------------------------------------
    public void RequestFish(FishingReqFish.ResFunc func)
    {
        FishingEquipment tEquipment = UserInfo.Data.m_equipment;
        EquipAbilityInfo tAbility = EquipInfo.GetLastEquipAbility();
        // Table percentages are divided down and the option and booster bonuses added on top. For
        // example, BaseFishSize 150, CommonOptionBig 0.2 and BoosterBig 0.1 give 1.5 + 0.2 + 0.1 =
        // 1.8. For rarity, BaseFishRare 50, CommonOptionRare 0.05 and BoosterRare 500 give 0.5 +
        // 0.05 + 0.05 = 0.6.
        float fFishBase = tAbility.BaseFishSize / 100f + tAbility.CommonOptionBig + tAbility.BoosterBig;
        float fFishRare = tAbility.BaseFishRare / 100f + tAbility.CommonOptionRare + tAbility.BoosterRare / 10000f;
        // ReqFishData takes the rarity before the base size, so the fourth and fifth arguments
        // must stay in this order.
        ReqFishData req = new ReqFishData(tEquipment.m_nRodUID,
                                          tEquipment.m_nReelUID,
                                          tEquipment.m_nLureUID,
                                          fFishRare,
                                          fFishBase);
        // Outside local mode the request is never sent and func is never invoked.
        if (m_bLocal)
        {   //本地运行时
            Singleton<LocalMsg>.Instance.RequestFish(req, func);
        }
    }

    //--------------------------------------------------------------------
    public void RequestAchieve(FishingReqEventReward req, RequestAchieveCall res)
    {
        if (m_bLocal)
        {
            // Set when any matched reward is cash or gold. After the loop, it triggers the top-bar
            // refresh so the new balance shows.
            bool isBuyGold = false;
            // The whole list is scanned without a break. Every entry whose ID equals the event ID
            // is processed, so a duplicate ID would grant and record the reward more than once.
            List<AchievementData> list = AchievementInfo.GetAchievementListData();
            for (int i = 0; i < list.Count; i++) 
            {
                if (list[i].m_strID == req.m_strEventID)
                {   //开始处理成就逻辑
                    int cnt = list[i].m_iRewardItemCnt;
                    string itemid = list[i].m_strRewardItemID;

                    // A reward item ID of "0" grants nothing and does not invoke res. The
                    // completion is still recorded below.
                    if (itemid == "0")
                    {   //如果是没有道具 那就是发奖励的成就
                    }
                    else
                    {   //如果是有道具 那就是达成成就 获得道具 要将道具保存在当前状态
                        // Cash is tested first, then gold, then the equipment kinds. An ID
                        // matching none of these grants nothing, but res is still invoked.
                        bool isRod = GameData.IsRod(itemid);
                        bool isReel = GameData.IsReel(itemid);
                        bool isLure = GameData.IsLure(itemid);
                        bool isLine = GameData.IsLine(itemid);
                        bool isEtc = GameData.IsEtc(itemid);
                        bool isCash = GameData.IsCash(itemid);
                        bool isGold = GameData.IsGold(itemid);

                        if (isCash)
                        {
                            AddCash("成就", cnt);
                            isBuyGold = true;
                        }
                        else if (isGold)
                        {
                            AddGold("成就", cnt);
                            isBuyGold = true;
                        }
                        else if (isRod || isReel || isLure || isLine || isEtc)
                        {
                            // An item already owned is stacked: its count grows by the reward
                            // amount, and the new total is pushed through SetItemCount by UID.
                            FishingItem item = UserInfo.Instance.FindItem(itemid);
                            if (item != null)
                            {   //如果道具列表中已经存在此道具
                                item.m_iCount += cnt;
                                UserInfo.Instance.SetItemCount(item.m_nItemUID, item.m_iCount);
                            }
                            else
                            {   //如果道具列表中不存在此道具
                                // A new item starts with the reward count. Only rods and reels get
                                // a random option string, chosen from the grade of their data
                                // entry, and an explicit upgrade level of 0.
                                FishingItem newItem = new FishingItem();
                                newItem.m_strItemID = itemid;
                                newItem.m_iCount = cnt;

                                if (isRod || isReel)
                                {
                                    if (isRod)
                                    {
                                        ItemRodData itemRod = GameData.GetItemRod(itemid);
                                        newItem.m_strAttr = GameData.GetRandomRodOption(itemRod.m_iGrade);
                                    }
                                    else if (isReel)
                                    {
                                        ItemReelData itemReel = GameData.GetItemReel(itemid);
                                        newItem.m_strAttr = GameData.GetRandomRodOption(itemReel.m_iGrade);
                                    }
                                    
                                    newItem.m_iUpgrade = 0;
                                }
                                
                                UserInfo.Instance.AddItem_Enhance(newItem);
                            }

                            // Analytics for the grant is logged here only for equipment. Cash and
                            // gold grants are logged inside AddCash and AddGold.
                            DataEyeSDK.Instance.GetItem(itemid, cnt, "成就");
                        }

                        //通知客户端 成就成功
                        res(null);
                    }

                    //保存成就数据
                    FishingKeyValue newAchieve = new FishingKeyValue();
                    // The completion entry is appended for every matched achievement, whatever its
                    // reward type.
                    newAchieve.m_strID = req.m_strEventID;
                    UserInfo.Data.m_listAchievementComplete.Add(newAchieve);
                }
            }

            // 收到获得商城钻石的成就时，需要刷新topUI
            if (isBuyGold)
            {
                // The refresh is skipped when the top bar has no live instance.
                if (View_UserInfo_TopBar.Info_Instance)
                {
                    View_UserInfo_TopBar.Info_Instance.UpdateValueWithInActive();
                }
            }
        }
    }

    //------------------------------------------
    public string GetPutAquaID()
    {
        if (m_bLocal)
        {
            return Singleton<LocalMsg>.Instance.GetPutAquaID();
        }

        // Outside local mode, callers receive an empty ID.
        return string.Empty;
    }

    //------------------------------------------
    public void RequesetPutAqua(string strID, FishingAquaFish objAquaFish)
    {
        if (m_bLocal)
        {
            Singleton<LocalMsg>.Instance.RequesetPutAqua(strID, objAquaFish);
        }
    }

    //------------------------------------------
    public void SetMainAqua(string strAquaID)
    {
        if (m_bLocal)
        {
            Singleton<LocalMsg>.Instance.SetMainAqua(strAquaID);
            // The analytics event is sent only after LocalMsg has applied the change.
            DataEyeSDK.Instance.OnAquariumEvent(DataEyeSDK.Event_AquariumSetMain, strAquaID);
        }
    }

    //------------------------------------------
    void SpendMoney(string strReason, bool bCash, int nPrice, Action OKCall)
    {
        // Defaults to cash and switches to gold only when bCash is false. The balance check uses a
        // strict less-than, so an exact balance is enough: with cash 100 and price 100, the
        // purchase goes through and leaves 0.
        BuyType eShow = BuyType.Jewel;
        bool bShow = false;
        if (bCash)
        {   //花钻石
            if (UserInfo.Data.m_iCash < nPrice)
            {
                bShow = true;
            }
        }
        else
        {   //花金币
            eShow = BuyType.Gold;
            if (UserInfo.Data.m_iGold < nPrice)
            {
                bShow = true;
            }
        }
        
        // When funds are short, the charge UI for the matching currency opens and OKCall is not
        // run, so the caller's continuation is silently skipped.
        if (bShow)
        {   //如果不足
            Singleton<UIBuyManager>.Instance.ShowChargeUI(eShow, null);
        }
        else
        {   //如果够
            if (bCash)
            {
                // The price is deducted by passing it negated to the same Add method used for
                // income.
                AddCash(strReason, -nPrice);
            }
            else
            {
                AddGold(strReason, -nPrice);
            }
            
            if (OKCall != null)
            {
                OKCall();
            }
        }
    }

    //------------------------------------------
    public void BuyAqua(string strAquaID, bool bCash, int nPrice, Action OkCall)
    {
        if (!m_bLocal)
        {
            return;
        }

        // The aquarium is granted, the caller notified and the analytics event sent only after the
        // price has been deducted, in that order.
        SpendMoney("购买水族箱", bCash, nPrice, () =>
        {
            Singleton<LocalMsg>.Instance.BuyAqua(strAquaID);

            if (OkCall != null)
            {
                OkCall();
            }

            DataEyeSDK.Instance.OnAquariumEvent("水族箱--购买", strAquaID);
        }
        );
    }

    //------------------------------------------
    public void IncreaseAquaSize(string strAquaID, bool bCash, int nPrice, Action<string> OkCall)
    {
        if (!m_bLocal)
        {
            return;
        }

        SpendMoney("扩充水族箱", bCash, nPrice, () =>
        {
            // LocalMsg returns the ID of the enlarged aquarium. Both the caller and analytics
            // receive that new ID, not the one passed in.
            string strIDNext = Singleton<LocalMsg>.Instance.IncreaseAquaSize(strAquaID);

            if (OkCall != null)
            {
                OkCall(strIDNext);
            }

            DataEyeSDK.Instance.OnAquariumEvent("水族箱--扩充", strIDNext);
        }
        );
    }

    //------------------------------------------
    public void SaleAllFish(string strAqua, List<int> ListIndex, int nTotalGold, int nTotalCash)
    {
        if (!m_bLocal)
        {
            return;
        }

        // The caller supplies the gold and cash totals. They are credited only when LocalMsg
        // reports the sale succeeded.
        bool bSuc = Singleton<LocalMsg>.Instance.SaleAllFish(strAqua, ListIndex);

        if (bSuc)
        {
            AddGold("出售水族箱中的鱼", nTotalGold);
            AddCash("出售水族箱中的鱼", nTotalCash);
        }
    }

    //------------------------------------------
    public void ChangeFishPos(string strCurAqua, int nIndex, string strNewAqua, out bool bRet)
    {
        if (!m_bLocal)
        {
            // An out parameter must be assigned on every path, so the non-local path reports
            // success.
            bRet = true;
            return;
        }

        Singleton<LocalMsg>.Instance.ChangeFishPos(strCurAqua, nIndex, strNewAqua, out bRet);
    }

    //钻石换体力
    public void BuyEnergy(int nAdd, int nPrice, Action CallBack)
    {
        if (!m_bLocal)
        {
            return;
        }

        // Energy is always bought with cash. The energy amount is granted only after the price has
        // been deducted.
        SpendMoney("钻石兑体力", true, nPrice, () =>
        {
            AddEnergy("钻石兑体力", nAdd);

            if (CallBack != null)
            {
                CallBack();
            }

            // The analytics event name is derived from both the amount received and the price
            // paid.
            string strDataEyeName = DataEyeSDK.Instance.GetEnergyEventName(nAdd, nPrice);
            DataEyeSDK.Instance.OnEvent("钻石兑体力", strDataEyeName);
        }
        );
    }

    //钻石换金币
    public void BuyGold(int nAdd, int nPrice, Action CallBack)
    {
        if (!m_bLocal)
        {
            return;
        }

        // Gold is always bought with cash, and nAdd is granted only after the cash price has been
        // deducted.
        SpendMoney("钻石兑金币", true, nPrice, () =>
        {
            AddGold("钻石兑金币", nAdd);

            if (CallBack != null)
            {
                CallBack();
            }

            string strDataEyeName = DataEyeSDK.Instance.GetGoldEventName(nAdd, nPrice);
            DataEyeSDK.Instance.OnEvent("钻石兑金币", strDataEyeName);
        }
        );
    }

    //--------------------------------------------
    public void BuyCash_Mi(TPayMsg tPayMsg, Action<PayRetType> CallBack = null)
    {
        if (!m_bLocal)
        {
            return;
        }

        // SinglePay reports a result type, a cost and a string. Only a successful result grants
        // anything.
        Singleton<SinglePay>.Instance.Pay(tPayMsg.m_nPayType, (eType, nCost, strRet) =>
        {
            if (eType == PayRetType.PayRetSuc)
            {   //付费成功
                // Each reward field is applied only when positive, so zero or negative fields are
                // skipped.
                if (tPayMsg.m_nAddCash > 0)
                {   //如果增加钻石
                    AddCash("玩家付费", tPayMsg.m_nAddCash);
                }
                if (tPayMsg.m_nAddGold > 0)
                {   //如果增加金币
                    AddGold("玩家付费", tPayMsg.m_nAddGold);
                }
                if (tPayMsg.m_nAddEnergy > 0)
                {   //如果增加体力
                    AddEnergy("玩家付费", tPayMsg.m_nAddEnergy);
                }
                DataEyeSDK.Instance.OnEvent("钻石—购买-小米基地-" + tPayMsg.m_nAddCash, (Dictionary<string, string>)null);
            }
            else if (eType == PayRetType.PayRetFail)
            {   //付费失败
            }
            else if (eType == PayRetType.PayRetCancel)
            {   //付费取消
            }

            // The caller is notified for every result type, including failure and cancel.
            if (CallBack != null)
            {
                CallBack(eType);
            }
        }
        );
    }

    //--------------------------------------------
    public void BuyCash(TPayMsg tPayMsg, Action<PayRetType> CallBack = null, bool isOnline = false)
    {
        if (!m_bLocal)
        {
            return;
        }

        bool isGift = false;
        // These four pay types are gifts. The flag only affects which analytics calls the offline
        // path makes.
        switch ((PayItemType_SanWang)tPayMsg.m_nPayType)
        {
            case PayItemType_SanWang.PAY_GIFT_TEN:
            case PayItemType_SanWang.PAY_GIFT_TWENTEEN_LEVEL1:
            case PayItemType_SanWang.PAY_GIFT_TWENTEEN_LEVEL16:
            case PayItemType_SanWang.PAY_ONE:
                isGift = true;
                break;
            default:
                break;
        }

        // The online path casts the same pay-type value to PayItemType_Online. It grants only
        // m_nAddCash and ignores the gold and energy fields.
        if (isOnline)
        {
            Debug.Log("购买idx:" + tPayMsg.m_nPayType);
            PayItemType_Online itemOnlineType = (PayItemType_Online)tPayMsg.m_nPayType;
            Debug.Log("itemOnlineType:" + itemOnlineType.ToString());
            Singleton<SinglePay>.Instance.PayWithOnline((PayItemType_Online)tPayMsg.m_nPayType, (eType, nCost, strRet) =>
            {
                int idx = tPayMsg.m_nPayType;
                switch (eType)
                {
                    case PayRetType.PayRetSuc:
                        if (tPayMsg.m_nAddCash > 0)
                        {   //如果增加钻石
                            AddCash("玩家付费", tPayMsg.m_nAddCash);
                        }
                        // The event name comes from UI_BuyJewel.Instance.m_strName indexed by the
                        // pay type, so a UI_BuyJewel instance must exist when the callback runs.
                        DataEyeSDK.Instance.OnEvent("网银钻石—购买" + UI_BuyJewel.Instance.m_strName[idx], (Dictionary<string, string>)null);

                        break;

                    case PayRetType.PayRetFail:
                        DataEyeSDK.Instance.OnEvent("付费失败", UI_BuyJewel.Instance.m_strName[idx]);
                        break;

                    case PayRetType.PayRetCancel:
                        DataEyeSDK.Instance.OnEvent("付费取消", UI_BuyJewel.Instance.m_strName[idx]);
                        break;

                    default:
                        break;
                }

                if (CallBack != null)
                {
                    CallBack(eType);
                }
            }
            );
        }
        else
        {
            Singleton<SinglePay>.Instance.Pay(tPayMsg.m_nPayType, (eType, nCost, strRet) =>
            {

                // Labels indexed directly by the pay-type value for gift analytics, so a gift pay
                // type's value must fall within these nine entries.
                string[] idStr = { 
		                    "0.1元礼包--购买成功",
		                    "4元付费--购买成功",
		                    "8元付费--购买成功",
		                    "15元付费--购买成功",
		                    "20元付费--购买成功",
		                    "30元付费--购买成功",
		                    "10元礼包--购买成功",
		                    "15元1级失败礼包--购买成功",
		                    "20元16级失败礼包--购买成功"
		            };
                int idx = tPayMsg.m_nPayType;
                string eventName = DataEyeSDK.Instance.GetMoneyGiftName((PayItemType_SanWang)tPayMsg.m_nPayType);
                // Success grants every positive reward field, then picks the analytics call by
                // purchase kind.
                if (eType == PayRetType.PayRetSuc)
                {   //付费成功
                    if (tPayMsg.m_nAddCash > 0)
                    {   //如果增加钻石
                        AddCash("玩家付费", tPayMsg.m_nAddCash);
                    }
                    if (tPayMsg.m_nAddGold > 0)
                    {   //如果增加金币
                        AddGold("玩家付费", tPayMsg.m_nAddGold);
                    }
                    if (tPayMsg.m_nAddEnergy > 0)
                    {   //如果增加体力
                        AddEnergy("玩家付费", tPayMsg.m_nAddEnergy);
                    }
                    if (isGift)
                    {
                        string orderIDType = Singleton<SingleAndroidPluginSdk>.Instance.EPayTypeSanWang.ToString();
                        // Gift purchases are reported as a payment with the cost from the pay
                        // callback, in CNY, tagged with the plugin's current SanWang pay type.
                        DataEyeSDK.Instance.PaymentSuccess(idStr[idx], eventName, nCost, "CNY", orderIDType);

                        DataEyeSDK.Instance.OnEvent(tPayMsg.m_strSrc, eventName);
                        DataEyeSDK.Instance.OnEvent(idStr[idx], (Dictionary<string, string>)null);
                    }
                    else if (isOnline)
                    {
                        DataEyeSDK.Instance.OnEvent("网银钻石—购买" + UI_BuyJewel.Instance.m_strName[idx - 1], (Dictionary<string, string>)null);
                    }
                    else
                    {
                        // Non-gift purchases look up the jewel pay data at pay type minus one. For
                        // example, pay type 3 reads entry 2 for its localized name.
                        DataEyeSDK.Instance.OnEvent("钻石—购买" + LocalizationFish.Get(GameData.GetPayData("Jewel")[idx - 1].m_sIndex), (Dictionary<string, string>)null);
                    }
                }
                else if (eType == PayRetType.PayRetFail)
                {   //付费失败
                    DataEyeSDK.Instance.OnEvent("付费失败", eventName);
                }
                else if (eType == PayRetType.PayRetCancel)
                {   //付费取消
                    DataEyeSDK.Instance.OnEvent("付费取消", eventName);
                }

                if (CallBack != null)
                {
                    CallBack(eType);
                }
            }
            );
        }
    }

    //--------------------------------------------
    public bool AddCash(string strReason, int nAdd)
    {
        if (!m_bLocal)
        {
            return true;
        }

        // LocalMsg decides whether the change is applied. A negative nAdd is how spending is
        // expressed.
        bool bRet = Singleton<LocalMsg>.Instance.AddCash(nAdd);

        if (bRet)
        {
            // Only an applied change is reported and animated. The report carries the balance
            // after the change.
            DataEyeSDK.Instance.OnVirtualMoneyChanged(strReason, "钻石", nAdd, LocalMsg.Cash);
            UIParticleCtrl.PlayCash(nAdd, Vector3.zero);
        }

        return bRet;
    }

    //--------------------------------------------
    public bool AddEnergy(string strReason, int nAdd)
    {
        if (!m_bLocal)
        {
            return true;
        }

        // Energy changes are reported like cash and gold but play no particle effect.
        bool bRet = Singleton<LocalMsg>.Instance.AddEnergy(nAdd);

        if (bRet)
        {
            DataEyeSDK.Instance.OnVirtualMoneyChanged(strReason, "体力", nAdd, LocalMsg.Energy);
        }

        return bRet;
    }

    //--------------------------------------------
    public bool AddGold(string strReason, int nAdd)
    {
        if (!m_bLocal)
        {
            return true;
        }

        bool bRet = Singleton<LocalMsg>.Instance.AddGold(nAdd);

        if (bRet)
        {
            DataEyeSDK.Instance.OnVirtualMoneyChanged(strReason, "金币", nAdd, LocalMsg.Gold);
            UIParticleCtrl.PlayGold(nAdd, Vector3.zero);
        }

        return bRet;
    }

    //------------------------------------------
    public void ConfirmConsumeCash(int nCash, Action CancelCallBack, Action OkCallBack)
    {
        // Only one confirmation popup can be open at a time. While m_viewConfirm is set, further
        // calls return without invoking either callback.
        if (m_viewConfirm != null)
        {
            return;
        }

        m_viewConfirm = ViewTiny_Common.InstantiateIt();
        // The localized message is formatted with the cash amount.
        m_viewConfirm.m_lblContent.text = LocalizationFish.Get("_ConfirmPayWithJewel", nCash);
        m_viewConfirm.ActHide = null;
        m_viewConfirm.ActJudge1 = (popup, yes) =>
        {
            popup.Hide();
            if (yes)
            {
                if (OkCallBack != null)
                {
                    OkCallBack();
                }
            }
            else
            {
                if (CancelCallBack != null)
                {
                    CancelCallBack();
                }
            }
            // Cleared only after the chosen callback has run, so a ConfirmConsumeCash call made
            // from inside that callback returns immediately.
            m_viewConfirm = null;
        };
        m_viewConfirm.Show();
    }

    //--------------------------------------------
    public int GetGold()
    {
        if (!m_bLocal)
        {
            return 0;
        }

        // Reads the balance straight from LocalMsg's static field.
        return LocalMsg.Gold;
    }

    //--------------------------------------------
    public int GetCash()
    {
        if (!m_bLocal)
        {
            return 0;
        }

        return LocalMsg.Cash;
    }

    //--------------------------------------------
    public bool AddExp(int nAdd)
    {
        if (!m_bLocal)
        {
            return true;
        }

        // Experience changes are not reported to analytics, unlike level changes.
        bool bRet = Singleton<LocalMsg>.Instance.AddExp(nAdd);

        return bRet;
    }

    //--------------------------------------------
    public bool SetLevel(int nLevel)
    {
        if (!m_bLocal)
        {
            return true;
        }

        bool bRet = Singleton<LocalMsg>.Instance.SetLevel(nLevel);

        if (bRet)
        {       
            // Analytics learns the new level only when LocalMsg accepted it.
            DataEyeSDK.Instance.SetLevel(nLevel);
        }

        return bRet;
    }

    //--------------------------------------------
    private bool m_bLocal;

    //--------------------------------------------

    ViewTiny_Common m_viewConfirm;
}
