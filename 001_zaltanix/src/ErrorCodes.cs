/*
 * Holds the numeric result codes, grouped into feature blocks by hundreds or thousands: general
 * results below 100, sessions at 100, buildings at 200, items and skills at 300, and so on up to
 * the 30000 block. Several blocks reuse the same offsets, such as 11 for an invalid template id,
 * 13 for an invalid instance id and 50 for an invalid time, so Buildings uses 211, 213 and 250 and
 * Items uses 311, 313 and 350. Every code is a public static int on an HxObject subclass, and
 * neither constructor adds any work of its own.
 */
using haxe.lang;

namespace zaltanix
{
	public   class ErrorCodes : haxe.lang.HxObject
	{
		/// <summary>
		/// None is 99, not 0. Zero means ResultFatalError and 1 means ResultOK, so a success test
		/// must compare with ResultOK rather than with None or zero.
		/// </summary>
		public static int None = 99;
		
		/// <summary>
		/// NotImplemented is the only negative code in the table.
		/// </summary>
		public static int NotImplemented = -1;
		
		/// <summary>
		/// Because 0 is the fatal result, an int code left at its default value reads as a fatal
		/// error rather than as success.
		/// </summary>
		public static int ResultFatalError = 0;
		
		/// <summary>
		/// Like every code here, this is a static field and not a const. It can be reassigned at
		/// runtime and cannot be used as a case label in a switch, so comparisons need == tests.
		/// </summary>
		public static int ResultOK = 1;
		
		public static int ResultCallError = 2;
		
		public static int UnexpectedException = 3;
		
		public static int ConnectionError = 4;
		
		public static int ErrorDownloadingGameData = 5;
		
		public static int UserBanned = 6;
		
		public static int BadSign = 10;
		
		public static int BadParameters = 11;
		
		public static int ClientVersionRequireUpdate = 12;
		
		/// <summary>
		/// Session codes start at 100, with 101 kept apart from the not-found case at 100.
		/// </summary>
		public static int ResultSessionNotFound = 100;
		
		public static int ResultSessionAnotherDevice = 101;
		
		/// <summary>
		/// Building codes fill 200 to 250. The offsets 11, 13 and 50 (211, 213, 250) form the
		/// pattern that Items, Inventory, Character, Chests and the Zombies and Killshow card
		/// blocks repeat.
		/// </summary>
		public static int BuildingsNone = 200;
		
		public static int BuildingsNoResources = 201;
		
		public static int BuildingsInvalidOperation = 202;
		
		public static int BuildingsInvalidDefinition = 203;
		
		public static int BuildingsMainBuildingMissing = 204;
		
		public static int BuildingsInvalidMainBuildingLevel = 205;
		
		public static int BuildingsMaxQuantityReached = 206;
		
		public static int BuildingsMaxLevelReached = 207;
		
		/// <summary>
		/// Three separate id codes sit close together: 211 for the template id, 213 for the
		/// instance id and 214 for a plain id. They are not interchangeable.
		/// </summary>
		public static int BuildingsInvalidTemplateId = 211;
		
		public static int BuildingsNoProduction = 212;
		
		public static int BuildingsInvalidInstanceId = 213;
		
		public static int BuildingsInvalidId = 214;
		
		/// <summary>
		/// BuildingUsedId and BuildingStateInvalid drop the plural prefix their neighbours use, so
		/// search by value as well as by the Buildings prefix when locating them.
		/// </summary>
		public static int BuildingUsedId = 215;
		
		public static int BuildingStateInvalid = 216;
		
		public static int BuildingsWorkerNotAvailable = 217;
		
		public static int BuildingsMaxWorkersUsed = 218;
		
		public static int BuildingsInvalidTime = 250;
		
		public static int ItemsNone = 300;
		
		public static int ItemsNotStackable = 301;
		
		public static int ItemsInvalidOperation = 302;
		
		public static int ItemsNoQuantity = 304;
		
		public static int ItemsUnknownError = 310;
		
		public static int ItemsInvalidTemplateId = 311;
		
		public static int ItemsInvalidInstanceId = 313;
		
		public static int ItemsInvalidTime = 350;
		
		public static int ItemsCraftingInsufficientItems = 351;
		
		public static int ItemsSourceItemNotFound = 352;
		
		public static int ItemsCraftingNotEnoughResources = 353;
		
		public static int ItemsNotUpgradable = 354;
		
		/// <summary>
		/// Skill codes 355 to 358 sit inside the 300 item block, right after ItemsNotUpgradable. A
		/// range test of 300 to 399 for item errors therefore also catches them.
		/// </summary>
		public static int SkillsNone = 355;
		
		public static int SkillsNotUpgradable = 356;
		
		public static int SkillsSourceItemNotFound = 357;
		
		public static int SkillResourceNoQuantity = 358;
		
		/// <summary>
		/// UnableToLoadUser is the only code in the 400 block.
		/// </summary>
		public static int UnableToLoadUser = 400;
		
		/// <summary>
		/// Inventory codes reuse the item offsets one block up: 511, 513 and 550 mirror 311, 313
		/// and 350, and 512 adds an invalid slot.
		/// </summary>
		public static int InventoryNone = 500;
		
		public static int InventoryInvalidItem = 501;
		
		public static int InventoryFull = 507;
		
		public static int InventoryInvalidTemplateId = 511;
		
		public static int InventoryInvalidSlot = 512;
		
		public static int InventoryInvalidInstanceId = 513;
		
		public static int InventoryInvalidTime = 550;
		
		/// <summary>
		/// Character codes at 600 follow the same offsets (611, 613, 650), and 607 sits at the same
		/// offset as BuildingsMaxLevelReached at 207.
		/// </summary>
		public static int CharacterNone = 600;
		
		public static int CharacterNoResources = 601;
		
		public static int CharacterNoFragments = 602;
		
		public static int CharacterInvalidDefinition = 603;
		
		public static int CharacterMaxLevelNeeded = 605;
		
		public static int CharacterMaxRarityReached = 607;
		
		public static int CharacterUnknownError = 610;
		
		public static int CharacterInvalidTemplateId = 611;
		
		public static int CharacterInvalidInstanceId = 613;
		
		public static int CharacterInvalidTime = 650;
		
		/// <summary>
		/// Gacha and spin codes share the 700 block: 700 and 701 for gacha, 702 to 706 for spins.
		/// </summary>
		public static int GachaNotFound = 700;
		
		public static int GachaConfigurationNotFound = 701;
		
		public static int SpinsConfigurationNotFound = 702;
		
		public static int SpinNotFound = 703;
		
		public static int SpinNotEnoughResources = 704;
		
		public static int SpinNotActive = 705;
		
		public static int SpinInvalidDate = 706;
		
		/// <summary>
		/// The 800 block mixes in-app codes (800, 803) with in-game codes (801, 802).
		/// </summary>
		public static int InAppNotFound = 800;
		
		public static int InGameNotFound = 801;
		
		public static int InGameInsufficientResources = 802;
		
		public static int InAppInvalidReceipt = 803;
		
		public static int UsedOrInvalidNick = 900;
		
		public static int UserAlreadyHasNick = 901;
		
		public static int UserUnknownResource = 902;
		
		public static int UserResourcePremiumNotFound = 903;
		
		public static int UserFillWarehouseInsufficientPremium = 904;
		
		public static int UserFillAlreadyMax = 905;
		
		/// <summary>
		/// 1000 is the only code in its block.
		/// </summary>
		public static int ResultBIErrorCreatePlayerError = 1000;
		
		public static int QuestsNotFound = 1100;
		
		public static int QuestsNotComplete = 1101;
		
		public static int QuestsUnableToClaimUnknown = 1102;
		
		public static int QuestsAlreadyClaimed = 1103;
		
		/// <summary>
		/// InBoxOk is a success-named value inside the inbox block, separate from ResultOK at 1.
		/// </summary>
		public static int InBoxOk = 1200;
		
		public static int InBoxMessageNotFound = 1201;
		
		public static int InBoxMessageHasNoRewards = 1202;
		
		/// <summary>
		/// Sale codes start at 1301 and incremental sale codes at 1401, so neither block uses its
		/// round 00 value.
		/// </summary>
		public static int SaleTierNotFound = 1301;
		
		public static int SaleNotFound = 1302;
		
		public static int SaleIndexInvalid = 1303;
		
		public static int IncrementalSaleNotFound = 1401;
		
		public static int IncrementalSaleNotEnoughtResources = 1402;
		
		public static int IncrementalSalePurchaseLimitReached = 1403;
		
		public static int FriendsInvalidUser = 1500;
		
		public static int FriendsMaxFriendsReached = 1501;
		
		public static int FriendsUserAlreadyFriend = 1502;
		
		public static int FriendsUserAlreadyPending = 1503;
		
		public static int FriendsUserNotPending = 1504;
		
		public static int FriendsOtherMaxFriendsReached = 1505;
		
		public static int FriendsNotFriends = 1506;
		
		public static int FriendsTodayMaxFriendsReached = 1507;
		
		public static int CombatLogNone = 1600;
		
		public static int CombatLogInvalidRevengeId = 1601;
		
		public static int CombatLogCombatCannotBeAvenged = 1602;
		
		public static int CombatLogRevengeInvalidOpponent = 1603;
		
		/// <summary>
		/// Clan codes take every value from 1700 to 1710, eleven codes in all.
		/// </summary>
		public static int ClanNone = 1700;
		
		public static int ClanCreateInvalidName = 1701;
		
		public static int ClanCreateNameAlreadyUsed = 1702;
		
		public static int ClanCreateNotEnoughLevel = 1703;
		
		public static int ClanCreateNotEnoughResources = 1704;
		
		public static int ClanUserAlreadyBelongsToAClan = 1705;
		
		public static int ClanUserMustWaitAfterJoinOrBeExpelled = 1706;
		
		public static int ClanNotInClan = 1707;
		
		public static int ClanNotEnoughtPermissions = 1708;
		
		public static int ClanDoesNotExists = 1709;
		
		public static int ClanJoinMemberLimitReached = 1710;
		
		/// <summary>
		/// Chest codes reuse offsets 11, 13 and 50 as 1811, 1813 and 1850. 1816 matches
		/// BuildingStateInvalid at 216.
		/// </summary>
		public static int ChestsNone = 1800;
		
		public static int ChestsNotEnoughResources = 1801;
		
		public static int ChestsInvalidTemplateId = 1811;
		
		public static int ChestsInvalidInstanceId = 1813;
		
		public static int ChestsInvalidState = 1816;
		
		public static int ChestsInvalidTime = 1850;
		
		public static int SocialNetworkLinkNone = 1900;
		
		public static int SocialNetworkLinkAlreadyExists = 1901;
		
		public static int SocialNetworkLinkDoesNotExist = 1902;
		
		/// <summary>
		/// Skin codes use offsets 11 and 50 (2011, 2050) but have no instance-id code at offset 13.
		/// </summary>
		public static int SkinNone = 2000;
		
		public static int SkinInvalidOperation = 2002;
		
		public static int SkinInvalidTemplateId = 2011;
		
		public static int SkinInvalidTime = 2050;
		
		/// <summary>
		/// Codes from 10000 up split by hundreds: levels at 10000, arena at 10100, merchants at
		/// 10200, bosses at 10300 and explorers at 10400.
		/// </summary>
		public static int RingsLevelNotFound = 10000;
		
		public static int RingsNotEnoughEnergy = 10001;
		
		public static int RingsLevelNotStarted = 10002;
		
		public static int RingsInvalidCharacterCount = 10003;
		
		public static int RingsArenaTooManyCharacters = 10100;
		
		public static int RingsArenaInvalidCharacter = 10101;
		
		public static int RingsFatalMainCharacterNotFound = 10102;
		
		public static int RingsArenaTooSoonToRefresh = 10103;
		
		public static int RingsArenaRivalNotFound = 10104;
		
		public static int RingsArenaRivalAlreadyDefeated = 10105;
		
		public static int RingsArenaRivalVengeanceAlreadyDone = 10106;
		
		public static int RingsArenaNotEnougTickets = 10107;
		
		public static int RingsArenaNotPrepared = 10108;
		
		public static int RingsMerchantAlreadyBought = 10200;
		
		public static int RingsMerchantInsufficientResoruces = 10201;
		
		public static int RingsMerchantNotFound = 10202;
		
		public static int RingsDynamicMerchantNotFound = 10203;
		
		public static int RingsMerchantItemNotFound = 10204;
		
		public static int RingsUnableToProcessItemType = 10205;
		
		/// <summary>
		/// Use this name exactly as written when referring to code 10206.
		/// </summary>
		public static int RignsItemTypeProcessorFailed = 10206;
		
		/// <summary>
		/// RingsBossesOk, like InBoxOk, is a success-named code distinct from ResultOK.
		/// </summary>
		public static int RingsBossesOk = 10300;
		
		public static int RingsBossesInsufficentResources = 10301;
		
		public static int RingsBossesInvalidBoss = 10302;
		
		public static int RingsBossesAlreadyInvoked = 10303;
		
		public static int RingsExplorerNone = 10400;
		
		public static int RingsExplorerAlreadySended = 10401;
		
		public static int RingsExplorerInsufficentResources = 10402;
		
		public static int RingsExplorerInvalidTime = 10403;
		
		public static int RingsExplorerInvalidWatchVideo = 10404;
		
		public static int RingsExplorerMaxLevelReached = 10405;
		
		public static int RingsExplorerMaxVideosReached = 10406;
		
		/// <summary>
		/// Zombies codes split by hundreds from 20000 to 20700: rooms, improvements, battles,
		/// squads, PVE, the 20500 pair for energy and the free builder, events, then items.
		/// </summary>
		public static int ZombiesRoomNone = 20000;
		
		public static int ZombiesRoomInvalidOperation = 20002;
		
		public static int ZombiesRoomFull = 20007;
		
		public static int ZombiesRoomInvalidTemplateId = 20011;
		
		public static int ZombiesRoomInvalidSlot = 20012;
		
		public static int ZombiesRoomInvalidInstanceId = 20013;
		
		/// <summary>
		/// Room layout codes 20017 to 20021 each report a different placement failure. The
		/// improvement block has its own layout codes at 20126 and 20127.
		/// </summary>
		public static int ZombiesRoomInvalidLayoutNotPlaced = 20017;
		
		public static int ZombiesRoomInvalidLayoutPlaceUsed = 20018;
		
		public static int ZombiesRoomInvalidLayoutUnreachable = 20019;
		
		public static int ZombiesRoomInvalidLayoutNeedsFoundations = 20020;
		
		public static int ZombiesRoomInvalidLayoutOrchard = 20021;
		
		public static int ZombiesRoomLevelNotDefined = 20024;
		
		public static int ZombiesRoomIsBeingBuilt = 20025;
		
		public static int ZombiesRoomInvalidTime = 20050;
		
		public static int ZombiesImprovementNone = 20100;
		
		public static int ZombiesImprovementInvalidTemplateId = 20111;
		
		public static int ZombiesImprovementInvalidInstanceId = 20113;
		
		public static int ZombiesImprovementInvalidRoom = 20117;
		
		public static int ZombiesImprovementNotInitialized = 20118;
		
		public static int ZombiesImprovementInvalidIndex = 20119;
		
		public static int ZombiesImprovementDuplicatedIndex = 20120;
		
		public static int ZombiesImprovementInvalidPosition = 20121;
		
		public static int ZombiesImprovementWithoutRoom = 20122;
		
		public static int ZombiesImprovementNotEnoughRoomLevel = 20123;
		
		public static int ZombiesImprovementLevelNotDefined = 20124;
		
		public static int ZombiesImprovementNotEnoughResources = 20125;
		
		public static int ZombiesImprovementInvalidLayoutPlaceUsed = 20126;
		
		public static int ZombiesImprovementInvalidLayoutPosition = 20127;
		
		public static int ZombiesImprovementInvalidTime = 20150;
		
		public static int ZombiesBattleNone = 20200;
		
		public static int ZombiesBattleInvalidRival = 20201;
		
		public static int ZombiesBattleAttackingHimself = 20202;
		
		public static int ZombiesBattleEmptyBaseCamp = 20203;
		
		public static int ZombiesBattleInvalidWarehouse = 20204;
		
		public static int ZombiesBattleTooManyWarehouses = 20205;
		
		public static int ZombiesBattleEnoughResources = 20206;
		
		public static int ZombiesBattleNoPlunderingRule = 20207;
		
		public static int ZombiesBattleNonPlunderableResource = 20208;
		
		public static int ZombiesBattleInvalidRoom = 20209;
		
		public static int ZombiesBattleInvalidVictoryData = 20210;
		
		public static int ZombiesBattleInvalidBattleToken = 20211;
		
		public static int ZombiesBattleInvalidTime = 20250;
		
		public static int ZombiesSquadNone = 20300;
		
		public static int ZombiesSquadMaxReached = 20306;
		
		public static int ZombiesSquadTooBig = 20307;
		
		public static int ZombiesPVENone = 20400;
		
		public static int ZombiesPVEChapterOrLevelNotDefined = 20401;
		
		public static int ZombiesPVEWrongProgress = 20402;
		
		public static int ZombiesPVEInvalidTime = 20450;
		
		/// <summary>
		/// The 20500 range holds only 20501 and 20502.
		/// </summary>
		public static int ZombiesNotEnoughEnergy = 20501;
		
		public static int ZombiesFreeBuilderAlreadyClaimed = 20502;
		
		public static int ZombiesEventNone = 20600;
		
		public static int ZombiesEventNotEnoughResources = 20601;
		
		public static int ZombiesEventInvalidToken = 20602;
		
		public static int ZombiesEventDoesNotExist = 20603;
		
		public static int ZombiesEventInvalidScore = 20604;
		
		public static int ZombiesEventNotEnoughLevel = 20605;
		
		public static int ZombiesEventNotStarted = 20606;
		
		public static int ZombiesEventNotFinished = 20607;
		
		public static int ZombiesEventAlreadyFinished = 20608;
		
		public static int ZombiesItemNone = 20700;
		
		public static int ZombiesItemMaxLevelReached = 20701;
		
		public static int ZombiesItemNoFragments = 20702;
		
		public static int ZombiesItemNoResources = 20703;
		
		/// <summary>
		/// Killshow card codes start at 30100 and reuse offsets 07, 11, 13 and 50. Matchmaking
		/// follows at 30200.
		/// </summary>
		public static int KillshowCardsNone = 30100;
		
		public static int KillshowCardsNotEnoughResources = 30101;
		
		public static int KillshowCardsNotEnoughFragments = 30102;
		
		public static int KillshowCardsMaxLevelReached = 30107;
		
		public static int KillshowCardsUnknownError = 30110;
		
		public static int KillshowCardsInvalidTemplateId = 30111;
		
		public static int KillshowCardsInvalidInstanceId = 30113;
		
		public static int KillshowCardsInvalidTime = 30150;
		
		/// <summary>
		/// The matchmaking names begin with a lower-case k, unlike the card codes above them, so
		/// match that case when referencing them.
		/// </summary>
		public static int killshowMatchmakingInvalidUserId = 30201;
		
		public static int killshowMatchmakingInvalidBattleId = 30202;
		
		public static int killshowMatchmakingInvalidTime = 30250;
		
		/// <summary>
		/// The EmptyObject constructor runs nothing, not even the static helper that the
		/// parameterless constructor calls.
		/// </summary>
		public   ErrorCodes(haxe.lang.EmptyObject empty)
		{
		}
		
		
		/// <summary>
		/// Routes through __hx_ctor_zaltanix_ErrorCodes, whose body is empty, so creating an
		/// instance sets no state; all codes are static.
		/// </summary>
		public   ErrorCodes()
		{
			global::zaltanix.ErrorCodes.__hx_ctor_zaltanix_ErrorCodes(this);
		}
		
		
		/// <summary>
		/// Takes the instance as __hx_this and does nothing with it.
		/// </summary>
		public static   void __hx_ctor_zaltanix_ErrorCodes(global::zaltanix.ErrorCodes __hx_this)
		{
		}
		
	}


}
