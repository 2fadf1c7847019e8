using Android.Util;
using Binary.InHotel.Core.Services;

namespace Binary.InHotel.UI.Droid.Clases
{
    /// <summary>
    /// Passes messages straight to Android Log while Enabled, which it is from the start; set to
    /// false, it logs nothing.
    /// </summary>
    class LoggingService : ILoggingService
    {
        public bool Enabled { get; set; } = true;
        public void Info(string tag, string message)
        {
            if (Enabled)
                Log.Info(tag, message);
        }

        public void Warn(string tag, string message)
        {
            if (Enabled)
                Log.Warn(tag, message);
        }

        public void Error(string tag, string message)
        {
            if (Enabled)
                Log.Error(tag, message);
        }

        public void Wtf(string tag, string message)
        {
            if (Enabled)
                Log.Wtf(tag, message);
        }
    }
}
