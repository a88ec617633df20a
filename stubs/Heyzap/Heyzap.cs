// Stand-in for the Heyzap ad network's SDK: no ad network is reached. Fetch loads one ad at once; Show
// prints a line and uses the ad up; a rewarded ad is always watched to its end here, and its result
// reaches the display listener on the next frame. A banner prints its position when it first shows there,
// and "banner hidden" when a shown banner is hidden.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int flags) { }
        public static void ShowMediationTestSuite() => Internal.HZLog.Print("mediation test suite");
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_TOP = "top";
        public const string POSITION_BOTTOM = "bottom";
        public string Position = POSITION_BOTTOM;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions showOptions) => Internal.HZLog.Banner(showOptions.Position);
        public static void Hide() => Internal.HZLog.Banner(null);
    }

    public static class HZVideoAd
    {
        public static void Fetch() => Internal.HZLog.loaded.Add("video");
        public static bool IsAvailable() => Internal.HZLog.loaded.Contains("video");
        public static void Show() => Internal.HZLog.Show("video");
    }

    public static class HZInterstitialAd
    {
        public static void Fetch() => Internal.HZLog.loaded.Add("interstitial");
        public static bool IsAvailable() => Internal.HZLog.loaded.Contains("interstitial");
        public static void Show() => Internal.HZLog.Show("interstitial");
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        public static void Fetch() => Internal.HZLog.loaded.Add("incentivized");
        public static bool IsAvailable() => Internal.HZLog.loaded.Contains("incentivized");
        public static void Show() => Internal.HZLog.watching = Internal.HZLog.Show("incentivized");
        public static void SetDisplayListener(AdDisplayListener listener) => Internal.HZLog.listener = listener;
    }
}

namespace Heyzap.Internal
{
    /// <summary>The loaded ads and what has been shown, for a test or the example to read; forgotten on Engine.Reset.</summary>
    public static class HZLog
    {
        public static readonly List<string> shown = new List<string>();
        internal static readonly HashSet<string> loaded = new HashSet<string>();
        internal static HZIncentivizedAd.AdDisplayListener listener;
        internal static bool watching;
        static string banner;

        static HZLog()
        {
            Engine.Tick += () =>
            {
                if (!watching) return;
                watching = false;
                listener?.Invoke("incentivized_result_complete", "");
            };
            Engine.Cleared += () =>
            {
                shown.Clear();
                loaded.Clear();
                listener = null;
                watching = false;
                banner = null;
            };
        }

        internal static bool Show(string kind)
        {
            if (!loaded.Remove(kind)) return false;
            Print(kind);
            return true;
        }

        internal static void Banner(string position)
        {
            if (banner == position) return;
            banner = position;
            Print(position == null ? "banner hidden" : "banner " + position);
        }

        internal static void Print(string line)
        {
            Console.WriteLine("Heyzap: " + line);
            shown.Add(line);
        }
    }
}
