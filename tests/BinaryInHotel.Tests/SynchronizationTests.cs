/*
 * Runs the synchronisation service against a local backend and checks the stored data, images and
 * localised queries. BackendFixture starts that backend and publishes its URL through an
 * environment variable before any test builds the service. The tests change the one configuration
 * that CoreLocator.Get() hands out, so they share a collection and restore the hotel id when they
 * finish. The failure test also restores the images folder, so later syncs can save images again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Binary.InHotel.Core.Services;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace BinaryInHotel.Tests
{
    /// <summary>
    /// The backend stand-in on a free port; SynchronizationService reads its URL once per process.
    /// </summary>
    public class BackendFixture : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system choose a free port, and the real address is then read
        /// from App.Urls.
        /// </summary>
        public WebApplication App { get; } = HotelBackend.BackendServer.Start(0);

        public BackendFixture()
        {
            // This has to run before the first GetSynchronizationServiceAsync call; otherwise the
            // service would keep a different URL.
            Environment.SetEnvironmentVariable("BINARYINHOTEL_BACKEND_URL", App.Urls.First());
        }

        /// <summary>
        /// Blocks until the server has stopped, so the port is released before the process moves
        /// on.
        /// </summary>
        public void Dispose() => App.StopAsync().Wait();
    }

    /// <summary>
    /// Sharing this collection stops these tests from running in parallel with others that change
    /// the same CoreLocator configuration.
    /// </summary>
    [Collection("CoreLocator")]
    public class SynchronizationTests : IClassFixture<BackendFixture>
    {
        private const string IdHotel = "YOUR_HOTEL_ID";

        /// <summary>
        /// The unused parameter still makes xUnit create the fixture, and set the URL, before any
        /// test runs.
        /// </summary>
        public SynchronizationTests(BackendFixture backend) { }

        [Fact]
        public async Task SynchronizeAsync_FillsTheStoreAndImages_AndQueriesAnswerInTheSelectedLanguage()
        {
            var configuracion = CoreLocator.Get().ConfigurationService;
            configuracion.IdentificadorHotel = IdHotel;
            configuracion.IdiomaSeleccionado = "de-DE";
            // Taking one second off the current time leaves a small margin, so the check below
            // passes for any sync time recorded from the start of the call.
            var antes = DateTime.Now.AddSeconds(-1);

            var servicio = await SynchronizationService.GetSynchronizationServiceAsync();
            await servicio.SynchronizeAsync();

            Assert.True(configuracion.HoraUltimaSincronizacion > antes);
            Assert.True(File.Exists(Path.Combine(configuracion.ImagesPath, "inicio1.png")));
            Assert.Equal("Hotel Plaza Sol", servicio.Queries.TraerHotel().Nombre);

            var secciones = servicio.Queries.TraerSecciones().ToList();
            // German names come back because IdiomaSeleccionado was set to de-DE before the sync.
            Assert.Equal("Zimmer", secciones[0].Nombre);
            Assert.Contains(secciones[0].Fichas, f => f.Id == "fic-doble");
            // The Android data layer reads the same store, and it must list the room records in
            // the same order.
            var habitaciones = Binary.InHotel.UI.Droid.Clases.Datos.DataBase.ObtenerSubsecciones(Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.Habitaciones);
            Assert.Equal(new[] { "fic-doble", "fic-suite" }, habitaciones.Select(f => f.Id));

            var eventos = servicio.Queries.TraerEventos(DateTime.Today.AddDays(2)).ToList();
            Assert.Equal(new[] { "eve-2", "eve-3" }, eventos.Select(e => e.Id));
            Assert.All(eventos, e => Assert.Equal("de-DE", e.IdiomaId));

            // Stepping to the next event or experience passes each once, also where two share a time.
            var pasos = new List<string>();
            // An empty Id marks the end of the events. The cap of 12 stops a cycle from looping
            // forever, and the expected list of 11 shows that no event is visited twice.
            for (var e = servicio.Queries.TraerEventoSiguiente(DateTime.Today); e.Id != "" && pasos.Count < 12; e = servicio.Queries.TraerEventoSiguiente(e))
                pasos.Add(e.Id);
            Assert.Equal(new[] { "eve-6", "eve-1", "eve-2", "eve-3", "eve-4", "eve-5", "eve-7", "eve-8", "eve-11", "eve-9", "eve-10" }, pasos);
            pasos.Clear();
            // Stepping through experiences ends on null instead, and it is capped at 6 for the
            // same reason.
            for (var x = servicio.Queries.TraerExperiencia("exp-1"); x != null && pasos.Count < 6; x = servicio.Queries.TraerExperienciaSiguiente(x))
                pasos.Add(x.Id);
            Assert.Equal(new[] { "exp-1", "exp-6", "exp-2", "exp-3" }, pasos);
        }

        [Fact]
        public void HttpService_PostsWithARequestHeaderAndAContentHeader()
        {
            // Authorization goes on the request and Content-Type on the content, so both kinds of
            // header are covered by one dictionary.
            var cabeceras = new Dictionary<string, string> { { "Authorization", "Bearer prueba" }, { "Content-Type", "application/json" } };
            string url = Environment.GetEnvironmentVariable("BINARYINHOTEL_BACKEND_URL") + "/api/updatetags/prueba";

            Assert.Equal("", CoreLocator.Get().HttpService.PostResponseString(new Uri(url), "[\"es-ES\"]", null, cabeceras));
        }

        [Fact]
        public async Task SynchronizeAsync_FailsForAnUnknownOrMissingHotel_AndKeepsTheLastSyncTime()
        {
            var configuracion = CoreLocator.Get().ConfigurationService;
            var servicio = await SynchronizationService.GetSynchronizationServiceAsync();
            var hora = configuracion.HoraUltimaSincronizacion;
            // An image that can't be saved (here a folder in its place) fails the sync as well.
            string imagen = Path.Combine(configuracion.ImagesPath, "suite.png");
            Directory.CreateDirectory(configuracion.ImagesPath);
            File.Delete(imagen);
            Directory.CreateDirectory(imagen);
            try
            {
                configuracion.IdentificadorHotel = IdHotel;
                // Writing to a path that is a directory raises UnauthorizedAccessException, and
                // here it arrives wrapped in an AggregateException.
                var fallo = await Assert.ThrowsAsync<AggregateException>(() => servicio.SynchronizeAsync());
                Assert.IsType<UnauthorizedAccessException>(fallo.InnerException);
                Assert.Equal(hora, configuracion.HoraUltimaSincronizacion);

                configuracion.IdentificadorHotel = "otro-hotel";
                // ThrowsAnyAsync also accepts derived exception types, and the backend's 404 for
                // the unknown hotel has to appear in the message.
                var error = await Assert.ThrowsAnyAsync<InvalidOperationException>(() => servicio.SynchronizeAsync());
                Assert.Contains("404", error.Message);

                configuracion.IdentificadorHotel = null;
                await Assert.ThrowsAsync<InvalidOperationException>(() => servicio.SynchronizeAsync());
                Assert.Equal(hora, configuracion.HoraUltimaSincronizacion);
            }
            finally
            {
                // The hotel id is restored and the directory removed, so later syncs in the
                // collection can save suite.png again.
                configuracion.IdentificadorHotel = IdHotel;
                Directory.Delete(imagen);
            }
        }
    }
}
