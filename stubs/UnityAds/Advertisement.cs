// Stands in for the Unity Ads SDK (UnityEngine.Advertisements.Advertisement). No ad is ever
// ready, so Show only logs that nothing was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string appId, bool testMode)
        {
            Debug.Log("Advertisement.Initialize(" + appId + ", " + testMode + ")");
        }

        public static void Show()
        {
            Debug.Log("Advertisement.Show(): no ad ready");
        }
    }
}
