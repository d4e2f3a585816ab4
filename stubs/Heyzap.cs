// Stand-in for the Heyzap ad network's rewarded ad: not the SDK, and it shows no ad. A fetch makes
// an ad available; showing it tells the listener "show" and then "hide".
namespace Heyzap
{
    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static AdDisplayListener listener;
        static bool available;

        public static void Fetch() { available = true; }
        public static bool IsAvailable() { return available; }
        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static void Show()
        {
            if (!available) return;
            available = false;
            listener?.Invoke("show", "");
            listener?.Invoke("hide", "");
        }

        internal static void Reset()
        {
            listener = null;
            available = false;
        }
    }
}
