/*
 * Chartboost enums for level types, status bar handling and click errors.
 */
namespace ChartboostSDK
{
	public enum CBLevelType
	{
		/// <summary>
		/// Starts at 1, so OTHER_NONSEQUENTIAL is 5 and zero is unnamed.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA,
		CHARACTER_LEVEL,
		OTHER_SEQUENTIAL,
		OTHER_NONSEQUENTIAL
	}

	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}

	public enum CBClickError
	{
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
}
