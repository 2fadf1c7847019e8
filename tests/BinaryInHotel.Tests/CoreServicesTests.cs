/*
 * Unit tests of the core services, built directly rather than through a phone run: the IoC
 * container, the one-shot cache, the configuration saved as XML, detail collections and the
 * notification store. The class is in the CoreLocator collection, so xUnit never runs it at the
 * same time as other classes of that collection that also use CoreLocator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.IoC;
using Binary.InHotel.Core.Services;
using Xunit;

namespace BinaryInHotel.Tests
{
    [Collection("CoreLocator")]
    public class CoreServicesTests
    {
        [Fact]
        public void Container_RejectsSecondRegistrationAndUnknownTypes_AndBuildsSingletonsOnce()
        {
            var container = new Container();
            // A fresh container already has ICacheService, so registering it again throws, and a
            // type never registered throws on Resolve.
            Assert.Throws<AlreadyRegisteredException>(() => container.Register<ICacheService>(() => new CacheService()));
            Assert.Throws<NotRegisteredException>(() => container.Resolve<IFormattable>());

            int construidos = 0;
            // With true the registration is a singleton: the factory runs once and both resolves
            // give the same object, while the built-in ICacheService gives a new one each time.
            container.Register<object>(() => { construidos++; return new object(); }, true);
            Assert.Same(container.Resolve<object>(), container.Resolve<object>());
            Assert.Equal(1, construidos);
            Assert.NotSame(container.Resolve<ICacheService>(), container.Resolve<ICacheService>());
        }

        [Fact]
        public void Cache_ExtraerHandsAnObjectOutOnce()
        {
            var cache = new CacheService();
            var objeto = new object();
            string id = cache.Insertar(objeto);

            Assert.True(cache.Existe(id));
            Assert.Same(objeto, cache.Extraer(id));
            // Extraer removes the entry, so a second Extraer of the same id throws.
            Assert.False(cache.Existe(id));
            Assert.Throws<ArgumentException>(() => cache.Extraer(id));
        }

        [Fact]
        public void Configuration_IsSavedToItsFileAndReadBack_WithOldDatesRaisedTo1900()
        {
            var locator = CoreLocator.Get();
            var configuracion = (ConfigurationService)locator.ConfigurationService;

            // The setter raises any date before 1900 to the 1900 minimum, as the read right after
            // shows.
            configuracion.HoraUltimaSincronizacion = new DateTime(1850, 5, 1);
            Assert.Equal(new DateTime(1900, 1, 1), configuracion.HoraUltimaSincronizacion);

            configuracion.IdiomaSeleccionado = "de-DE";
            configuracion.UserPassword = "clave-secreta";
            configuracion.GuardarConfiguracion();
            // The password set on the object must not appear in the saved XML text.
            Assert.DoesNotContain("clave-secreta", File.ReadAllText(configuracion.ConfigurationFilePath));
            var leida = locator.XmlSerializerService.DeserializeXml<ConfigurationService>(configuracion.ConfigurationFilePath);

            Assert.Equal("de-DE", leida.IdiomaSeleccionado);
            Assert.Equal(new DateTime(1900, 1, 1), leida.HoraUltimaSincronizacion);
        }

        class Maestro : Entity, IMasterEntity
        {
            public IEnumerable<IEntity> DetailsToSave() => new IEntity[0];
            public IEnumerable<IEntity> DetailsToDelete() => new IEntity[0];
        }

        class Detalle : Entity, IDetailEntity
        {
            public void SetForeignKey(IMasterEntity masterEntity) { }
        }

        [Fact]
        public void DetailCollection_ClearKeepsTheDetailsForDeletion_AndMarksTheMasterChanged()
        {
            var maestro = new Maestro();
            var detalles = new[] { new Detalle(), new Detalle() };
            var coleccion = new DetailCollection<Detalle>(maestro, detalles);
            Assert.False(maestro.HasChanges);

            coleccion.Clear();
            Assert.True(maestro.HasChanges);
            // Clear moves both details, in order, into DeletedEntities instead of dropping them.
            Assert.Equal(detalles, coleccion.DeletedEntities);

            // A cleared detail no longer marks the master changed.
            maestro.HasChanges = false;
            detalles[0].Id = "cambiado";
            Assert.False(maestro.HasChanges);
        }

        [Fact]
        public void NotificationStore_KeepsNewestFirst_CountsUnread_AndFindsById()
        {
            var store = CoreLocator.Get().NotificationsStoreService;
            var ahora = new DateTime(2030, 1, 10, 12, 0, 0);
            // The offsets are added out of order, so only the store's own sorting can make the
            // whole list newest first.
            var mensajes = new[] { 0, -3, 2, -1, 1 }
                .Select(h => new NotificationMessage { Id = Guid.NewGuid(), Message = "m" + h, ReceptionDate = ahora.AddHours(h) })
                .ToList();
            // The store is shared through CoreLocator and may already hold notifications, so the
            // unread count is taken before adding.
            int leidasAntes = store.GetNotifications().Count(n => !n.Readed);
            mensajes.ForEach(store.AddNotification);

            var fechas = store.GetNotifications().Select(n => n.ReceptionDate).ToList();
            Assert.Equal(fechas.OrderByDescending(f => f), fechas);

            mensajes[2].Readed = true;
            // Five unread messages were added and one was then marked read on the object itself.
            // That counts because the store keeps the same instances.
            Assert.Equal(leidasAntes + 4, store.UnreadCount);

            Assert.Same(mensajes[3], store.GetNotification(mensajes[3].Id.ToString()));
            // An id that is not a GUID gives null rather than throwing.
            Assert.Null(store.GetNotification("no es un guid"));
        }
    }
}
