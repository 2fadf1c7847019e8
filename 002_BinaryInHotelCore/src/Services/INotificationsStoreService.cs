/*
 * Holds NotificationMessage items. Callers add and list them, look them up by string or Guid id,
 * save them, and read an unread count.
 */
using System;
using System.Collections.Generic;

namespace Binary.InHotel.Core.Services
{
    public interface INotificationsStoreService
    {
        void AddNotification(NotificationMessage notification);
        IList<NotificationMessage> GetNotifications();
        NotificationMessage GetNotification(string id);
        NotificationMessage GetNotification(Guid id);
        void SaveNotifications();
        int UnreadCount { get; }
    }
} 
