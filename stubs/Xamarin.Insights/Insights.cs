// Stand-in for Xamarin.Insights (crash reporting): initialising it shows nothing and sends nothing.
using Android.Content;

namespace Xamarin
{
    public static class Insights
    {
        public const string DebugModeKey = "debug";

        public static void Initialize(string apiKey, Context appContext)
        {
        }
    }
}
