// Stand-in for the AdMob plug-in. It is not the plug-in and shows no ads: loading an interstitial makes one
// ready, showing it prints and uses it up, banners print when shown and removed; a rewarded video loads and
// shows the same way.
using System;

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 1;
    }

    public class Admob
    {
        static Admob instance;
        bool interstitialReady, rewardedVideoReady;
        string banner;

        public static Admob Instance()
        {
            if (instance == null) instance = new Admob();
            return instance;
        }

        public void initAdmob(string bannerID, string interstitialID) { }

        public void loadInterstitial() { interstitialReady = true; }

        public bool isInterstitialReady() { return interstitialReady; }

        public void showInterstitial()
        {
            if (!interstitialReady) return;
            interstitialReady = false;
            Console.WriteLine("[ad] interstitial shown");
        }

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
        {
            if (banner == instanceName) return;
            banner = instanceName;
            Console.WriteLine("[ad] banner shown: " + instanceName);
        }

        public void removeBanner(string instanceName)
        {
            if (banner != instanceName) return;
            banner = null;
            Console.WriteLine("[ad] banner removed: " + instanceName);
        }

        public void loadRewardedVideo(string rewardedVideoID) { rewardedVideoReady = true; }

        public bool isRewardedVideoReady() { return rewardedVideoReady; }

        public void showRewardedVideo()
        {
            if (!rewardedVideoReady) return;
            rewardedVideoReady = false;
            Console.WriteLine("[ad] rewarded video shown");
        }
    }
}
