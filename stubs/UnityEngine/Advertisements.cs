// Stand-in for the engine's ad service (UnityEngine.Advertisements). There is no ad network here: no
// advert is ever ready, and Show only writes what it would show.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId) => false;
        public static void Show(string placementId) => System.Console.WriteLine("advert: show " + placementId);
    }
}
