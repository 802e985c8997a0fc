// Stand-in for the ad service (UnityEngine.Advertisements): no network and no ads. Every placement
// is ready once the service is initialized, and Show writes the placement to standard output.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady(string placementId) => initialized;
        public static void Show(string placementId) => Console.WriteLine("ad shown: " + placementId);
    }
}
