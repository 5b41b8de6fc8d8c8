// Stand-in for the ad and analytics services (DMAD, AdsCalling): no ad network is reached; each call
// prints what it would show. The store pages are the two settings below. Also the Google Mobile Ads
// Unity Ads client: the client that UnityAdsClientFactory hands out, with nothing else on it.
using UnityEngine;

public class DMAD
{
    const string GamePage = "https://play.example/store/apps/details?id=doctor.game";
    const string PublisherPage = "https://play.example/store/apps/developer?id=kids.studio";

    public static readonly DMAD Instance = new DMAD();

    public void LogEvent(string name) { Engine.Print("event " + name); }
    public void ShowCustomMoreFun() { Engine.Print("ad more-fun shown"); }
    public void HideCustomMoreFun() { Engine.Print("ad more-fun hidden"); }
    public string ShowRateUs() { return GamePage; }
    public string ShowMoreFun() { return PublisherPage; }
}

public class AdsCalling
{
    public static readonly AdsCalling Instance = new AdsCalling();

    public void ShowInterstitial() { Engine.Print("ad interstitial"); }
    public void ShowCrossPromotion() { Engine.Print("ad cross-promotion"); }
}

namespace GoogleMobileAds.Common.Mediation.UnityAds
{
    public interface IUnityAdsClient
    {
    }
}

namespace GoogleMobileAds.Android.Mediation.UnityAds
{
    public class UnityAdsClient : GoogleMobileAds.Common.Mediation.UnityAds.IUnityAdsClient
    {
        public static readonly UnityAdsClient Instance = new UnityAdsClient();
    }
}
