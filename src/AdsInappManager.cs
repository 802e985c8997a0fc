using UnityEngine;
using UnityEngine.Advertisements;

// Opens the store and policy pages, and shows interstitial ads through the ad service
public class AdsInappManager : MonoBehaviour
{
    public string gameId; // The ad service's id of this game
    public string moreAppsURL;
    public string rateUsURL;
    public string privacyPolicyURL;

    void Start()
    {
        Advertisement.Initialize(gameId);
    }

    public void showMoreApps()
    {
        Application.OpenURL(moreAppsURL);
    }

    public void showRateUs()
    {
        Application.OpenURL(rateUsURL);
    }

    public void ShowPrivacyPolicy()
    {
        Application.OpenURL(privacyPolicyURL);
    }

    public void showInterstitialAd() // Shown only when the ad service has one ready
    {
        if (Advertisement.IsReady("video"))
        {
            Advertisement.Show("video");
        }
    }
}
