/*
 * Chartboost enums for click errors, status bar handling and level types; only CBLevelType sets
 * explicit numbers.
 */
namespace ChartboostSDK
{
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal,

    }
    public enum CBStatusBarBehavior
    {
        Ignore,
        RespectButtons,
        Respect
    }
    public enum CBLevelType
    {
        /// <summary>
        /// Counting up from 1, so CURRENT_AREA is 2 and OTHER_NONSEQUENTIAL is 5.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA,
        CHARACTER_LEVEL,
        OTHER_SEQUENTIAL,
        OTHER_NONSEQUENTIAL   
    }
}
