/*
 * Supplies shared mediation code with the Android UnityAds client singleton as an IUnityAdsClient.
 */
using GoogleMobileAds.Common.Mediation.UnityAds;

namespace GoogleMobileAds.Mediation
{
	public class UnityAdsClientFactory
	{
		public static IUnityAdsClient UnityAdsInstance()
		{
			return GoogleMobileAds.Android.Mediation.UnityAds.UnityAdsClient.Instance;
		}
	}
}
