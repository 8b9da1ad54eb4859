/*
 * Init registers each Fishing request and response message type with BProtocolMaker, one generic
 * call per type.
 */
using UnityEngine;

public class ProtocolList
{
	public static void Init()
	{
		// Each Req type is registered directly before its matching Res type.
		BProtocolMaker.Register<FishingReqFish>();
		BProtocolMaker.Register<FishingResFish>();
		BProtocolMaker.Register<FishingReqFishReward>();
		BProtocolMaker.Register<FishingResFishReward>();
		BProtocolMaker.Register<FishingReqSellAquaFish2>();
		BProtocolMaker.Register<FishingResSellAquaFish2>();
		BProtocolMaker.Register<FishingReqGetAquaFishes>();
		BProtocolMaker.Register<FishingResGetAquaFishes>();
		BProtocolMaker.Register<FishingReqBuyCashItem>();
		BProtocolMaker.Register<FishingResBuyCashItem>();
		BProtocolMaker.Register<FishingReqAcceptFriend>();
		BProtocolMaker.Register<FishingResAcceptFriend>();
		BProtocolMaker.Register<FishingReqSetMainAqua>();
		BProtocolMaker.Register<FishingResSetMainAqua>();
		BProtocolMaker.Register<FishingReqMoveAquaFish2>();
		BProtocolMaker.Register<FishingResMoveAquaFish2>();
		BProtocolMaker.Register<FishingReqSellItem>();
		BProtocolMaker.Register<FishingResSellItem>();
		BProtocolMaker.Register<FishingReqGacha>();
		BProtocolMaker.Register<FishingResGacha>();
		BProtocolMaker.Register<FishingReqEventReward>();
		BProtocolMaker.Register<FishingResEventReward>();
		BProtocolMaker.Register<FishingReqGameReset>();
		BProtocolMaker.Register<FishingResGameReset>();
		BProtocolMaker.Register<FishingReqInvitation>();
		BProtocolMaker.Register<FishingResInvitation>();
		BProtocolMaker.Register<FishingReqMissionFish>();
		BProtocolMaker.Register<FishingResMissionFish>();
		BProtocolMaker.Register<FishingReqMissionFishReward>();
		BProtocolMaker.Register<FishingResMissionFishReward>();
		BProtocolMaker.Register<FishingReqInvitationGetList>();
		BProtocolMaker.Register<FishingResInvitationGetList>();

		// A second group, after the blank line, follows the same pairing for the reward-god and
		// fish-book reward exchanges.
		BProtocolMaker.Register<FishingReqFishRewardGod>();
		BProtocolMaker.Register<FishingResFishRewardGod>();
		BProtocolMaker.Register<FishingReqFishBookReward>();
		BProtocolMaker.Register<FishingResFishBookReward>();
	}
}
