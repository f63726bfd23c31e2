// Stand-in for the Chartboost SDK: an interstitial is always ready, and showing one writes a line.
using System;

namespace ChartboostSDK
{
    public sealed class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name) => this.name = name;

        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static bool hasInterstitial(CBLocation location) => true;

        public static void showInterstitial(CBLocation location) => Console.WriteLine($"[ad] Chartboost interstitial at {location}");
    }
}
