// Stand-in for the Unity Ads SDK: an ad is always ready, and showing one writes a line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;

        public static void Show() => Debug.Log("[ad] Unity Ads video");
    }
}
