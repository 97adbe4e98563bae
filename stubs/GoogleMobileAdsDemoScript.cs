// Stand-in for the ads script: ads are an outside service that is not rebuilt here. It fetches and
// shows nothing; each call writes one line of what the ad would do.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;

    private bool isInterstitialRequested = false;

    private void Awake()
    {
        instance = this;
    }

    public void RequestBanner()
    {
        Debug.Log("Ads: banner requested");
    }

    public void RequestInterstitial()
    {
        isInterstitialRequested = true;
        Debug.Log("Ads: interstitial requested");
    }

    public void ShowInterstitial()
    {
        Debug.Log(isInterstitialRequested ? "Ads: interstitial shown" : "Ads: interstitial not ready");
    }
}
