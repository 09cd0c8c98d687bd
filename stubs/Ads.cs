// Stand-ins for the ad SDKs (Google Mobile Ads, Unity Ads, Chartboost): they load nothing, print what
// was asked and remember it. A Unity Ads video reports that it was watched to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public bool ChildDirected { get; private set; }

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder TagForChildDirectedTreatment(bool tag) { request.ChildDirected = tag; return this; }
            public AdRequest Build() { return request; }
        }
    }

    public class BannerView
    {
        public readonly string AdUnitId;
        public readonly AdPosition Position;
        public AdRequest Request;
        public bool Visible;
        public BannerView(string adUnitId, AdSize size, AdPosition position) { AdUnitId = adUnitId; Position = position; }
        public void LoadAd(AdRequest request) { Request = request; Debug.Log("AdMob banner " + AdUnitId + " at " + Position); }
        public void Show() { Visible = true; }
        public void Hide() { Visible = false; }
    }

    public class InterstitialAd
    {
        public readonly string AdUnitId;
        public AdRequest Request;
        public int Shown;
        public InterstitialAd(string adUnitId) { AdUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { Request = request; Debug.Log("AdMob interstitial " + AdUnitId); }
        public void Show() { Shown++; Debug.Log("AdMob interstitial shown"); }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static string GameId;
        /// <summary>
        /// Always true in this stub; Unity Ads reports support only on the platforms it runs on.
        /// </summary>
        public static bool isSupported { get { return true; } }
        public static void Initialize(string gameId) { GameId = gameId; Debug.Log("Unity Ads " + gameId); }
        /// <summary>
        /// True once Initialize gets any non-null id, with nothing loaded; Unity Ads is ready only
        /// after an ad has loaded.
        /// </summary>
        public static bool IsReady() { return GameId != null; }

        public static void Show(ShowOptions options = null)
        {
            Debug.Log("Unity Ads video shown");
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static readonly List<CBLocation> Cached = new List<CBLocation>();
        public static void cacheInterstitial(CBLocation location) { Cached.Add(location); Debug.Log("Chartboost interstitial cached"); }
        public static void showInterstitial(CBLocation location) { Debug.Log("Chartboost interstitial shown"); }
    }
}
