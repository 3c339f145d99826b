// Stand-in for the ad networks' manager (no ad network is reached here): each call the scripts
// make prints its name, and no ad is shown.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new AdsManager();

    public void HideBanner() { Debug.Log("Ads: HideBanner"); }
    public void ShowBannerAtTop() { Debug.Log("Ads: ShowBannerAtTop"); }
    public void ShowBannerAtTopLeft() { Debug.Log("Ads: ShowBannerAtTopLeft"); }
    public void nativeaddLarge() { Debug.Log("Ads: nativeaddLarge"); }
    public void Nativealargedestroy() { Debug.Log("Ads: Nativealargedestroy"); }
    public void ShowInterstitial() { Debug.Log("Ads: ShowInterstitial"); }
    public void ShowAppLovin() { Debug.Log("Ads: ShowAppLovin"); }
    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp() { Debug.Log("Ads: PauseAd_Unity_Heyzapp_admob_applovin_Startapp"); }
    public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial() { Debug.Log("Ads: CompleteAd_Unity_Admob_Applovin_StartAppIntertitial"); }
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp() { Debug.Log("Ads: FailAd_Heyzapp_Admob_Unity_Applovin_Startapp"); }
}
