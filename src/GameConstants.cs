/// <summary>
/// Values of DataInGame._GameMode; 0 is the level mode.
/// </summary>
public static class GAMEMODE
{
	public const int NORMAL = 0;
}

/// <summary>
/// Banner positions handed to AndroidSDK.showBannerInPos.
/// </summary>
public static class BANNER_POS
{
	public const int BOTTOM_RIGHT = 5;
}

/// <summary>
/// Interstitial positions handed to AndroidSDK.showInsterstitialInPos; the main menu's exit uses 103.
/// </summary>
public static class IT_POS
{
	public const int PAUSE_BUTTON = 101;
	public const int COMPLETE_LEVEL = 102;
}

/// <summary>
/// Values of DataInGame._AccOrBrake that CarControl reads.
/// </summary>
public enum BRAKE_OR_ACC
{
	BRAKE = -1,
	DONE = 0,
	ACC = 1
}

/// <summary>
/// Values of DataInGame._LeftOrRight that CarControl reads.
/// </summary>
public enum LEFT_OR_RIGHT
{
	LEFT = -1,
	DONE = 0,
	RIGHT = 1
}
