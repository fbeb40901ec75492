/*
 * Keeps one Google Mobile Ads interstitial in static fields so any script can load or show it.
 * advIsLoaded is set by the load callbacks that Start subscribes. Start must run before AdvLoad or
 * AdvShow, since ad is null until then. Prnt appends lines to an on-screen text log.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdMobManager : MonoBehaviour
{
    private const string adv = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public static bool advIsLoaded;
    public static InterstitialAd ad = null;
    public static string s;
    public static int ammCount;

    void Start()
    {
        MobileAds.Initialize("ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX");
        ad = new InterstitialAd(adv);
        ad.OnAdLoaded += Ad_OnAdLoaded;
        ad.OnAdFailedToLoad += Ad_OnAdFailedToLoad;
    }

    private void Ad_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        advIsLoaded = false;
    }

    private void Ad_OnAdLoaded(object sender, EventArgs e)
    {
        advIsLoaded = true;
    }

    public static void AdvLoad()
    {
        if (!advIsLoaded)
        {
            AdRequest request = new AdRequest.Builder().Build();
            ad.LoadAd(request);
        }
    }

    public static void AdvShow()
    {
        if (advIsLoaded)
        {
            ad.Show();
            // Clearing the flag first lets AdvLoad pass its guard and request the next ad.
            advIsLoaded = false;
            AdvLoad();
        }
        else
        {
            AdvLoad();
        }
    }

    public static void Prnt(string ps)
    {
        s = s + ps + ".\n";
        Ggos.g.goAllScrText.GetComponent<Text>().text = s;
        ammCount++;
        // The 26th call still displays its text before the buffer and count reset, so the log
        // holds at most 26 lines.
        if (ammCount > 25)
        {
            ammCount = 0;
            s = string.Empty;
        }
    }
}
