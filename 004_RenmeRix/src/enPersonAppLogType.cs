/*
 * Numbers the kinds of app log entries, from errors and logins to ad, charge and video events,
 * each with a fixed explicit value.
 */
namespace RenmeRix
{
    public enum enPersonAppLogType
    {
        Error = 0,
        Login = 1,
        LoadData = 2,
        ChargePrice = 3,
        WebViewSave = 4,
        adBannerOpened = 5,
        adBannerFailed = 6,
        adInterstitialOpened = 7,
        adInterstitialFailed = 8,
        PACRecieved = 9,
        adRewardedOpened = 10,
        adRewardedFailed = 11,
        adInterstitialClicked = 12,
        WatchVideo = 13
    }
}
