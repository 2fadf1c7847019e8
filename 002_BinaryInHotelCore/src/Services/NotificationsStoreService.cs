namespace Binary.InHotel.Core.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Proporciona funcionalidad para el almacenaje de <see cref="NotificationMessage"/>.
    /// </summary>
    internal class NotificationsStoreService : INotificationsStoreService
    {
        /// <summary>
        /// Devuelve la cantidad de notificaciones no leídas.
        /// </summary>
        public int UnreadCount 
        {
            get
            {
                // The first access loads the file from disk, or creates it if it is missing.
                return this.GetNotificationList().Count(n => !n.Readed);
            }
        }

        /// <summary>
        /// Contiene las notificaciones.
        /// </summary>
        private static List<NotificationMessage> _notifications;

        /// <summary>
        /// Devuelve una lista con todas las notificaciones.
        /// </summary>
        /// <returns>Lista de notificaciones.</returns>
        public IList<NotificationMessage> GetNotifications()
        {
            return GetNotificationList();
        }

        /// <summary>
        /// Guarda la lista de notificacions actual.
        /// </summary>
        public void SaveNotifications()
        {
            var list = GetNotificationList();

            SaveNotifications(list);
        }

        
        /// <summary>
        /// Guarda las notificaciones indicadas en el fichero configurado.
        /// </summary>
        /// <param name="notifications">Notificaciones a guardar.</param>
        private void SaveNotifications(IEnumerable<NotificationMessage> notifications)
        {
            if (notifications == null)
            {
                throw new ArgumentException(string.Format("{0} is null.", "notifications"), "notifications");
            }

            var serviceLocator = ServiceLocator.GetServiceLocator();
            var xmlService = serviceLocator.XmlSerializerService;
            var path = serviceLocator.ConfigurationService.NotificationsPath;
            // The whole list is rewritten on every save, so the cost grows with the number of
            // stored notifications.
            xmlService.SerializeXml(notifications.ToList(), path);
        }

        /// <summary>
        /// Añade una notificación a la lista de almacenados.
        /// </summary>
        /// <param name="notification">Notificación a añadir.</param>
        public void AddNotification(NotificationMessage notification)
        {
            if (notification == null)
            {
                throw new ArgumentNullException("notification", string.Format("{0} is null.", "notification"));
            }

            var list = GetNotificationList();
            var count = list.Count;

            try
            {
                // The head and tail checks handle the common newest-first and oldest cases without
                // a search. An equal date goes to the front or the back.
                if (count == 0)
                {
                    list.Add(notification);
                    return;
                }

                if (list[0].ReceptionDate.CompareTo(notification.ReceptionDate) <= 0)
                {
                    list.Insert(0, notification);
                    return;
                }

                if (list[count - 1].ReceptionDate.CompareTo(notification.ReceptionDate) >= 0)
                {
                    list.Add(notification);
                    return;
                }

                // La lista está ordenada de forma descendente por fecha de recepción.
                var index = list.BinarySearch(notification, NotificationMessage.GetComparer(m => -m.ReceptionDate.Ticks));
                if (index < 0)
                {
                    // A negative result is the bitwise complement of the insertion point; for
                    // example, ~(-3) is 2.
                    index = ~index;
                }

                list.Insert(index, notification);
            }
            finally
            {
                // Runs even when an insert throws, so the file always reflects the in-memory list
                // as it stands.
                SaveNotifications(list);
            }
        }
        /// <summary>
        /// Carga la lista de notificaciones desde el fichero configurado.
        /// </summary>
        /// <returns>Lista de notificaciones ordenada de forma descendente por fecha de recepción.</returns>
        private List<NotificationMessage> GetNotificationList()
        {
            // The list is cached in a static field, so every instance shares it. It is never
            // reloaded from the file after the first read.
            if (_notifications != null)
            {
                return _notifications;
            }

            var serviceLocator = ServiceLocator.GetServiceLocator();
            var fileService = serviceLocator.FileSystemService;
            var xmlService = serviceLocator.XmlSerializerService;

            List<NotificationMessage> list;

            var path = serviceLocator.ConfigurationService.NotificationsPath;
                    
            if (fileService.FileExists(path))
            {
                // The file order is not trusted; sorting on load establishes the descending order
                // AddNotification depends on.
                list = xmlService.DeserializeXml<List<NotificationMessage>>(path).OrderByDescending(n => n.ReceptionDate).ToList();
            }
            else
            {
                list = new List<NotificationMessage>();
                this.SaveNotifications(list);
            }

            _notifications = list;

            return _notifications;
        }

        /// <summary>
        /// Busca una notificación por su id.
        /// </summary>
        /// <param name="id">Identificador de la notificación.</param>
        /// <returns>La notificación encontrada o null.</returns>
        public NotificationMessage GetNotification(string id)
        {
            Guid aux;
            // Text that is not a valid Guid returns null instead of throwing.
            if (!Guid.TryParse(id, out aux))
            {
                return null;
            }

            return GetNotification(aux);
        }

        /// <summary>
        /// Busca una notificación por su id.
        /// </summary>
        /// <param name="id">Identificador de la notificación.</param>
        /// <returns>La notificación encontrada o null.</returns>
        public NotificationMessage GetNotification(Guid id)
        {
           return  GetNotificationList().FirstOrDefault(n => n.Id == id);
        }
    }
}
