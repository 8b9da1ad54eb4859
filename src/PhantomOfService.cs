/*
 * The game's link to its server, made at boot. The game's server is not here: each request is
 * answered by the local game server (LocalMsg) from the player's data; a purchase or a fish record
 * is then applied to the player's data like a server reply (PhantomLoadFromService), and the
 * answer goes to the caller.
 */
using System;
using UnityEngine;

public class PhantomOfService : MonoBehaviour
{
    static PhantomOfService _instance;

    public static PhantomOfService Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("PhantomOfService");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<PhantomOfService>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void SendRequest(FishingReqEventReward req, Action<FishingResEventReward> func)
    {
        func(Singleton<LocalMsg>.Instance.RequestEventReward(req));
    }

    public void SendRequest(FishingReqMissionFish req, Action<FishingResMissionFish> func)
    {
        func(Singleton<LocalMsg>.Instance.RequestMissionFish(req));
    }

    public void SendRequest(FishingReqBuyCashItem req, Action<FishingResBuyCashItem> func)
    {
        FishingResBuyCashItem res = Singleton<LocalMsg>.Instance.RequestBuyCashItem(req);
        PhantomLoadFromService.ParseData_BuyItem(res, req);
        func(res);
    }

    public void SendRequest(FishingReqFishReward req, Action<FishingResFishReward> func)
    {
        FishingResFishReward res = Singleton<LocalMsg>.Instance.RequestFishReward(req);
        PhantomLoadFromService.ParseData_FishRecord(res, req);
        func(res);
    }
}
