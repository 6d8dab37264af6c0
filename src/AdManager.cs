/*
 * Wraps the admob plugin in a singleton that survives scene loads. Start registers the instance,
 * initialises the plugin with the banner and interstitial unit IDs, and preloads ads. The public
 * methods show or hide one banner, and show an interstitial or rewarded video only when one is
 * ready.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
    [HideInInspector]
    public string BannerAd = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
    [HideInInspector]
    public string VideoAd = "ca-app-pub-XXXXXXXXXXXXXXXX/VIDEO_AD_UNIT_ID";
    [HideInInspector]
    public string RewardAd = "ca-app-pub-XXXXXXXXXXXXXXXX/REWARD_AD_UNIT_ID";
    /// <summary>
    /// Assigned only in Start, so it is null for callers that run before this object starts, and
    /// the last AdManager to start wins.
    /// </summary>
    public static AdManager Instance { get; set; }

    void Start()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        admob.Admob.Instance().initAdmob(BannerAd, VideoAd);
        // Preloads an interstitial so the first ShowVideo can find one ready, and a rewarded video
        // for ShowReward.
        admob.Admob.Instance().loadInterstitial();
        admob.Admob.Instance().loadRewardedVideo(RewardAd);
    }

    /// <summary>
    /// ShowVideo and ShowReward1 make no load call themselves, so this is how the next interstitial
    /// gets requested.
    /// </summary>
    public void LoadVideo()
    {
        admob.Admob.Instance().loadInterstitial();
    }

    public void ShowBanner()
    {
        // The name "defaultBanner" must match the one HideBanner removes.
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_CENTER, 5, "defaultBanner");
    }

    public void HideBanner()
    {
        admob.Admob.Instance().removeBanner("defaultBanner");
    }

    public void ShowVideo()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }
    }

    /// <summary>
    /// Same readiness test as CheckReadyAd, but it also shows the interstitial; when none is ready
    /// it returns false and requests nothing.
    /// </summary>
    public bool ShowReward1()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
            return true;
        }
        return false;
    }

    public bool CheckReadyAd()
    {
        if (admob.Admob.Instance().isInterstitialReady())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the rewarded-video slot preloaded in Start and returns false when nothing is loaded.
    /// </summary>
    public bool ShowReward()
    {
        if (admob.Admob.Instance().isRewardedVideoReady())
        {
            admob.Admob.Instance().showRewardedVideo();
            return true;
        }
        return false;
    }

}
