/*
 * Builds the table of protocol states that the State class works from, and gives each FakeClient
 * object a SimClient field. The static constructor fills one state, keyed INITSTATE, with the
 * PROTOCOL_TYPE value of every gnet protocol class listed. It then adds a second state, keyed
 * NULLSTATE, that has no types, and passes the finished dictionary to State.Import in a single
 * call. That work runs in the type initializer, so it happens before the first FakeClient is
 * created or any of its static members is used. A failure at any step ends the process instead of
 * leaving a half-built table.
 */
namespace FakeClient {
    using GNET.IO;
    using System.Collections.Generic;
    /// <summary>
    /// An instance carries only the sc field. The class-level work is the static constructor below,
    /// which the runtime runs once, on first use of the type, and which finishes before any
    /// instance exists.
    /// </summary>
    public class FakeClient
    {
        /// <summary>
        /// The runtime calls this with no arguments, and no code can call it directly. That means
        /// the state table cannot be rebuilt or extended from here after startup, and adding a
        /// protocol means adding a line to the list below. If this constructor threw, the type
        /// would be unusable for the rest of the run and every later use would raise
        /// TypeInitializationException; the catch below exits the process instead.
        /// </summary>
        static FakeClient()
        {
            // Every step, from reading the first PROTOCOL_TYPE to calling State.Import, sits
            // inside one try. A failure anywhere stops the whole setup, and because Import is the
            // last statement, no partly filled dictionary is ever handed to it.
            try
            {
                // Keys are the uppercased state names. Dictionary.Add throws ArgumentException on
                // a repeated key, so each name can be added only once; that exception would land
                // in the catch and end the process.
                Dictionary<string, State> tStates = new Dictionary<string, State>();
                // One variable is reused for both states. After the INITSTATE object is stored in
                // the dictionary, the variable is pointed at a new object, and the stored one is
                // untouched because the dictionary keeps its own reference to it.
                State tState = null;
                // The first state is built with the integer -1 and the second with 5. What that
                // argument controls is decided inside State, so changing either number changes
                // behaviour there, not in this file.
                tState = new State(-1);
                // From here down to the ThaiKeyExchange line, each call adds one class's
                // PROTOCOL_TYPE to this single state. A protocol class that is not named in this
                // list contributes nothing to INITSTATE, so a new gnet protocol needs its own line
                // here. Whether adding the same value twice is tolerated is up to AddProtocolType.
                tState.AddProtocolType(gnet.Challenge.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ErrorInfo.PROTOCOL_TYPE);
                // Key-exchange-named classes appear in several separate forms: KeyExchange,
                // GtokenKeyExchange and ThaiKeyExchange, plus their Request and Return
                // counterparts further down. Each is its own class with its own PROTOCOL_TYPE, so
                // each is registered on its own line.
                tState.AddProtocolType(gnet.GtokenKeyExchange.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.KeyExchange.PROTOCOL_TYPE);
                // ModifyVehicle and the two Notify names carry neither a Request nor a Return
                // prefix. They are placed by plain sort order, as Challenge and ErrorInfo are
                // above.
                tState.AddProtocolType(gnet.ModifyVehicle.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.NotifyLogonAwards.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.NotifySystemMessage.PROTOCOL_TYPE);
                // The entries run in ordinal alphabetical order of class name, which is why the Q_
                // names sit between the Notify names and the Request names. Keeping that order
                // makes a missing or doubled entry easy to spot when editing.
                tState.AddProtocolType(gnet.Q_FinishQuest.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.Q_NotifyDailyProgress.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.Q_RequestDailyQuest.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.Q_ReturnDailyQuest.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.Q_ReturnFinishQuest.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.Q_ReturnQuests.PROTOCOL_TYPE);
                // The Request-named block starts here and runs through RequestWeekRank. It goes
                // into the same state as the Return-named block, because this code keeps no
                // separate set for each direction.
                tState.AddProtocolType(gnet.RequestAccChip.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestAccEgg.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestAcceptFriend.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestAcceptGift.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestAcceptTeamMem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestActionRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestActivityAward.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestAddCarTeam.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestAddChat.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestAddFriend.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestApStore.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestAwards.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestBuyAccSlot.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestBuyApStore.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestBuyCommodity.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestBuyCp.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestBuyItem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestBuySweepTime.PROTOCOL_TYPE);
                // RequestCDKey sorts before RequestCancelAddCarTeam because the ordering compares
                // character codes, and uppercase D (68) comes before lowercase a (97).
                // RequestGMChangePW sits before RequestGemBuyGold for the same reason, so a
                // case-insensitive sort would move these lines.
                tState.AddProtocolType(gnet.RequestCDKey.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestCancelAddCarTeam.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestCarTeamList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestChallengeBoss.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestChallengeBossResult.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestChargeBattery.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestChargeSp.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestCheckReceipt.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestClearAccChip.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestCreateBill.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestCreateCarTeam.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestCreateRole.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestDailyRankInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestDelAcc.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestDelFriend.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestDelVehicle.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestDesign.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestEgg.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestEggsInfos.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestExitTeam.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestFinishActivityMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestFinishMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestFinishResourceMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestFreeEggTime.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestFriendRanking.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGMChangePW.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGMIssue.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGemBuyGold.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetActivityInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetAddFriendList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetAddTeamList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetBindingStatus.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetBuyStatus.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetChat.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetCommodityStatus.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetCurGem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetEnergy.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetFriendList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetLockCommodity.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetLuck.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetMatchList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetMatchType.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetMycardBillWebStatus.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetNgBill.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetResourceInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetSignInInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetSpecialCommodity.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetTaskInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetTeamInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetTeamLv.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetTeamMemList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetTeamRed.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetUserTP.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGetVipLevel.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGiveGift.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGoldGem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGoldTenEggs.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGooglePlayVerify.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGtokenKeyExchange.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGtokenLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestGtokenReconnection.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestInvitationCode.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestKeyExchange.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestMails.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestNeedGem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestOpenAward.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestOpenBoss.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestPromoteRole.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestRankResult.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestRanks.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestReadMail.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestReconnection.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestRecycleItems.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestReduceCooling.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestRefreshUser.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestRepair.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestReplaceAccChip.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestReplaceLead.PROTOCOL_TYPE);
                // These three lines name three distinct classes, RequestResourcemRank among them
                // next to RequestResourceRank. Each one is registered, so removing one that looks
                // like a duplicate would drop a real type from the state.
                tState.AddProtocolType(gnet.RequestResourceMemberRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestResourceRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestResourcemRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestRoleInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestSetRacer.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestSignIn.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestStart4Match.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestStartActivityMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestStartMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestStartResourceMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestSweepMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestSystemMessage.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestTeamMemberRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestTeamRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestTenEggs.PROTOCOL_TYPE);
                // The Thai-named entries come in matching Request and Return pairs, from
                // CreateRole through Register. Each half is a separate class, and both halves are
                // listed: one in this block and one in the Return block.
                tState.AddProtocolType(gnet.RequestThaiCreateRole.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThaiFbLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThaiGetServerCode.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThaiGetUserId.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThaiKeyExchange.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThaiLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThaiMergeFb.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThaiReconnection.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThaiRegister.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThirdPartyBinding.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestThirdPartyLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestUpDateTeamNotice.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestUpdateGiveTime.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestUpdateTaskInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestUseInvitationCode.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestUserAchievementInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestUserMatchRate.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestUserShare.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestUzoneCreateBill.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestUzoneGetBillGem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestVehicleEgg.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestVersionInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestViewPeer.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.RequestWeekRank.PROTOCOL_TYPE);
                // Response sorts after every Request name and before every Return name, so it
                // stands alone between the two blocks. ReturnResponse, further down, is a
                // different class and is registered separately.
                tState.AddProtocolType(gnet.Response.PROTOCOL_TYPE);
                // The Return-named block runs from here through ReturnWeekRank. It includes names
                // with no Request counterpart in this list, such as ReturnBasicRole, ReturnLogout,
                // ReturnMailNotify and ReturnVehicleInfo. The two blocks are not paired one to
                // one, so each has to be checked on its own when entries are added or removed.
                tState.AddProtocolType(gnet.ReturnAccChip.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnAccEgg.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnAcceptFriend.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnAcceptGift.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnAcceptTeamMem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnActionRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnActivityAward.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnAddCarTeam.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnAddChat.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnAddFriend.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnApStore.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnAwards.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnBasicRole.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnBuyAccSlot.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnBuyApStore.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnBuyCommodity.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnBuyCp.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnBuyItem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnBuySweepTime.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnCDKey.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnCancelAddCarTeam.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnCarTeamList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnChallengeBoss.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnChallengeBossResult.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnChargeBattery.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnChargeSp.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnCheckReceipt.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnClearAccChip.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnCreateBill.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnCreateCarTeam.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnCreateRole.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnDailyRankInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnDelAcc.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnDelFriend.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnDelVehicle.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnDesign.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnEgg.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnEggsInfos.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnExitTeam.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnFinishActivityMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnFinishMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnFinishResourceMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnFreeEggTime.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnFriendRanking.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGMChangePW.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGMIssue.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGemBuyGold.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetActivityInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetAddFriendList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetAddTeamList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetBindingStatus.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetBuyStatus.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetChat.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetCommodityStatus.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetCurGem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetEnergy.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetFriendList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetLockCommodity.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetLuck.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetMatchList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetMatchType.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetMycardBillWebStatus.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetNgBill.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetResourceInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetSignInInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetSpecialCommodity.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetTaskInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetTeamInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetTeamLv.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetTeamMemList.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetTeamRed.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetUserTP.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGetVipLevel.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGiveGift.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGoldGem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGoldTenEggs.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGooglePlayVerify.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGtokenKeyExchange.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGtokenLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnGtokenReconnection.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnInvitationCode.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnKeyExchange.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnLogout.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnMailNotify.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnMatchTeamName.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnNeedGem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnOpenAward.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnOpenBoss.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnOperation.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnPromoteRole.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnRankResult.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnRanks.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnReadMail.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnReconnection.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnRecycleItems.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnReduceCooling.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnRefreshUser.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnRepair.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnReplaceAccChip.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnReplaceLead.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnResourceMemberRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnResourceRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnResourcemRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnResponse.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnSetRacer.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnSignIn.PROTOCOL_TYPE);
                // ReturnSignUp matches by name the plain SignUp entry near the end, not a
                // Request-named class. Names without a Request prefix are listed wherever their
                // spelling sorts.
                tState.AddProtocolType(gnet.ReturnSignUp.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnStart4Match.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnStartActivityMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnStartMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnStartResourceMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnSweepMatch.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnTeamMemberRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnTeamRank.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnTenEggs.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThaiCreateRole.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThaiFbLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThaiGetServerCode.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThaiGetUserId.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThaiKeyExchange.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThaiLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThaiMergeFb.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThaiReconnection.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThaiRegister.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThirdPartyBinding.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnThirdPartyLogin.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnUpDateTeamNotice.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnUpdateGiveTime.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnUpdateTaskInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnUseInvitationCode.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnUserAchievementInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnUserMatchRate.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnUserShare.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnUzoneCreateBill.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnUzoneGetBillGem.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnVehicleEgg.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnVehicleInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnVersionInfo.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnViewPeer.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ReturnWeekRank.PROTOCOL_TYPE);
                // SendWeekAward, SignUp and ThaiKeyExchange close the list because S and T sort
                // after every Return name. Any new class whose name sorts later belongs after them
                // and before the dictionary insertion below.
                tState.AddProtocolType(gnet.SendWeekAward.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.SignUp.PROTOCOL_TYPE);
                tState.AddProtocolType(gnet.ThaiKeyExchange.PROTOCOL_TYPE);
                // The state is inserted only after the last AddProtocolType call, so the stored
                // state is complete. ToUpper follows the current culture's casing rules, so any
                // code that looks a state up by name has to uppercase the same way to match this
                // key.
                tStates.Add("InitState".ToUpper(), tState);
                // NULLSTATE receives no AddProtocolType calls, so its set of protocol types is
                // empty. It differs from INITSTATE in that and in its constructor argument.
                tState = new State(5);
                // This is the second and last key. With only two Add calls on distinct names, the
                // dictionary passed on holds exactly INITSTATE and NULLSTATE.
                tStates.Add("NullState".ToUpper(), tState);
                // Import is called once, with the whole dictionary, after both states are in it.
                // What it stores or replaces is decided inside State, and anything it throws also
                // reaches the catch below.
                State.Import(tStates);
            }
            catch (System.Exception ex)
            {
                // The catch takes any exception, including one raised while a gnet class runs its
                // own static setup during a PROTOCOL_TYPE read. The stack trace is written first
                // and the message after it, both to standard output.
                System.Console.WriteLine(ex.StackTrace);
                System.Console.WriteLine(ex.Message);
                // Exit code 1 signals the failure to whatever launched the process. Because the
                // process exits here, the static constructor never ends by throwing, so no caller
                // ever sees a partly initialized FakeClient type.
                System.Environment.Exit(1);
            }
        }
        
        /// <summary>
        /// Each FakeClient carries this client object. Nothing in this file assigns it, so it stays
        /// null until code elsewhere sets it, and it is public so that code can do so.
        /// </summary>
        public SimClient sc;
    }
}
