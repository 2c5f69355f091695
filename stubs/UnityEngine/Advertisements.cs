// Stand-in for the Unity ad service: no video plays here, so a shown ad is at once Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Whether an ad is ready; a test may clear it.</summary>
        public static bool ready = true;

        public static bool IsReady() => ready;

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("Ad " + placementId + ": Finished");
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }

        public static class Banner
        {
            public static string shown;

            public static void Show(string placementId)
            {
                shown = placementId;
                Console.WriteLine("Banner " + placementId);
            }
        }
    }
}
