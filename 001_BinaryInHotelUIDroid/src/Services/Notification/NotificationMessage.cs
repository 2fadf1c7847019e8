using System;

namespace Binary.InHotel.UI.Droid.Services.Notification
{
    /// <summary>
    /// This is not Core.Services.NotificationMessage, which is the type PushHandlerService stores.
    /// </summary>
    public class NotificationMessage
    {
        public string Message { get; set; }

        public DateTime RecetionDate { get; set; }

        public bool Shown { get; set; }
    }
}
