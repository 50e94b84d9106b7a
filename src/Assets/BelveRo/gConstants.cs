/// <summary>
/// Holds ids shared across the game as enums and constants: chips, karma powers, special upgrades,
/// error codes, limiter modes, quest cells, table leagues and two server endpoints.
/// </summary>
public static class gConstants
{
	// Coin upgrade ids (cMasterPrefsConverter.GetOldCoinLevelById)
	public enum ChipType
	{
		Bonus = 1,
		XP = 2,
		Virtual = 3,
		Karma = 4,
		Blitz = 5,
		BlitzSpecial = 6,
		SidePortal = 7,
		Prize = 8,
		Premium = 9,
		Joker = 10,
		SecondLife = 11
	}

	// Karma power ids as cMasterPrefsConverter numbers them: 1..5 the ocean table, 6..10 the jungle table (5 the tornado)
	public enum KarmaType
	{
		CoinShield = 1,
		CoinQuake = 2,
		MegaDozer = 3,
		CoinCannon = 4,
		LollyWalls = 6,
		LollyWallSuper = 7,
		MegaDozerSuper = 8,
		LollyWall = 9,
		GumBalls = 10
	}

	public enum SpecialType
	{
		OfflineRegen = 1,
		MaxRegen = 2
	}

	public enum ErrorCodes
	{
		/// <summary>
		/// Only the first member is set, so each later one counts up from 1, and inserting a member
		/// renumbers all those below it.
		/// </summary>
		BadPrefsDataNullLoad = 1,
		BadPrefsInvalidExpLoad,
		DeviceTokenExceptionError,
		ErrorInServerResponseGetState,
		ErrorSetIAPData,
		ErrorSetStateUpdate,
		IAPExceptionError,
		InvalidServerResponseGetXp,
		KnownIssueException,
		NullReferenceCrash,
		ParseExceptionInServerResponseGetState,
		ParseExceptionInServerResponseGetXp
	}

	public enum LimiterModes
	{
		writeFreeMode,
		writeWaitMode,
		waitingFillMode
	}

	public enum QuestCells
	{
		/// <summary>
		/// Aliases the quest cell constant, so QuestCells.Prize is 3, the value mQuestCell.type
		/// holds for a prize cell.
		/// </summary>
		Prize = QuestPartType.Prize
	}

	public enum TableLeagues
	{
		Ocean = 0,
		Jungle = 1
	}

	public const string SERVER_URL_IAP = "http://server.example/CoinPartyZombies/SetIAPData";
	public const string SEND_DEVICE_TOKEN_URL = "http://server.example/CoinPartyZombies/SetDeviceToken";
}
