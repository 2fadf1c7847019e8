/*
 * Holds one stored push notification's text, its reception time, read flag and language, and hands
 * out comparers that order messages by a chosen property.
 */
using System;
using System.Collections.Generic;

namespace Binary.InHotel.Core.Services
{
    /// <summary>
    /// Mensaje de notificación push que guarda el almacén de notificaciones.
    /// </summary>
    public class NotificationMessage
    {
        public Guid Id { get; set; }

        public string Message { get; set; }

        public DateTime ReceptionDate { get; set; }

        public bool Readed { get; set; }

        public string IdiomaId { get; set; }

        /// <summary>
        /// Wraps the selector in a comparer, for example m =&gt; m.ReceptionDate; TProperty must
        /// implement IComparable so the selected values can be compared.
        /// </summary>
        public static IComparer<NotificationMessage> GetComparer<TProperty>(Func<NotificationMessage, TProperty> comparison) where TProperty : IComparable
        {
            return new NotificationMessageComparer<TProperty>(comparison);
        }
    }
}
