// Stand-in for the Plugin.MtAdmob ad package (not served; ad services are not rebuilt): the banner
// view and the interstitial calls exist so the pages run, and no ad is ever shown.
using System;
using Xamarin.Forms;

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : ContentView
    {
        public string AdsId { get; set; }
    }
}

namespace MarcTron.Plugin
{
    public class CrossMTAdmob
    {
        public static CrossMTAdmob Current { get; } = new CrossMTAdmob();

        public void LoadInterstitial(string adUnitId) => Console.WriteLine("[ads] pas de publicité : " + adUnitId);

        public void ShowInterstitial() { }
    }
}
