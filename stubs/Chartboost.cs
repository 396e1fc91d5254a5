// Stand-in for the Chartboost ads plug-in: no ad is ever cached here.
namespace ChartboostSDK
{
    public sealed class CBLocation
    {
        public static readonly CBLocation MainMenu = new CBLocation();
    }

    public static class Chartboost
    {
        public static bool hasRewardedVideo(CBLocation location) => false;
    }
}
