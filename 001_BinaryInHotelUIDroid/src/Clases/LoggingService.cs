using Android.Util;
using Binary.InHotel.Core.Services;

namespace Binary.InHotel.UI.Droid.Clases
{
    /// <summary>
    /// Passes messages straight to Android Log. The Enabled flag is stored but never checked, so
    /// every call logs.
    /// </summary>
    class LoggingService : ILoggingService
    {
        public bool Enabled { get; set; }
        public void Info(string tag, string message)
        {
            Log.Info(tag, message);
        }

        public void Warn(string tag, string message)
        {
            Log.Warn(tag, message);
        }

        public void Error(string tag, string message)
        {
            Log.Error(tag, message);
        }

        public void Wtf(string tag, string message)
        {
            Log.Wtf(tag, message);
        }
    }
}
