// Stand-in for the engine's ad service (UnityEngine.Advertisements). There is no ad network here: no
// advert is ready unless the host makes one ready, and Show only writes what it would show.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static readonly HashSet<string> Ready = new HashSet<string>();

        public static bool IsReady(string placementId) => Ready.Contains(placementId);
        public static void Show(string placementId) => System.Console.WriteLine("advert: show " + placementId);
        /// <summary>[host] Makes the placement's advert ready, as a test's own call.</summary>
        public static void MakeReady(string placementId) => Ready.Add(placementId);
    }
}
