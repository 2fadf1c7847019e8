/*
 * Checks the Settings screen, drawer group 10. Choosing English restarts the app in English, sends
 * the new push tags first and keeps the choice for the next start. It also checks manual sync with
 * no network, with the network back, and with no backend listening.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace BinaryInHotel.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ChangingTheLanguageToEnglish_UpdatesThePushTags_RestartsInEnglish_AndIsKeptForTheNextStart()
        {
            string datos = Path.Combine(Path.GetTempPath(), "inhotel-settings-" + System.Guid.NewGuid().ToString("N"));
            string salida = PhoneRun.Run("--locale es-ES --data " + datos, "drawer open", "group left_drawer 10",
                "tap txtAjustesInHotelCiudad", "button negative", "tap txtAjustesInHotelCiudad", "item lstInfo 1", "drawer open");

            Assert.Contains("#txtIdiomaNombre \"English\"", salida.After("tap txtAjustesInHotelCiudad"));
            // The negative button closes the list and keeps Español.
            Assert.DoesNotContain("dialog:", salida.After("button negative"));
            Assert.Contains("#txtAjustesInHotelCiudad \"Español\"", salida.After("button negative"));

            string cambio = salida.After("item lstInfo 1");
            // Idioma.HaCambiado sends the new tags before MainActivity restarts and registers again.
            string desde = salida.Substring(salida.LastIndexOf("> item lstInfo 1"));
            int tags = desde.IndexOf("tags hotel_YOUR_HOTEL_ID, idioma_en-GB"), registro = desde.IndexOf("registered");
            // registro is -1 when no registration follows in this run; otherwise the tags must
            // come first, and the whole output tail is the failure message.
            Assert.True(tags >= 0 && (registro < 0 || tags < registro), desde);
            Assert.Contains("#Home_txtHomeEltiempoEstado \"Clear sky\"", cambio);
            Assert.Contains("#txtModuloGrupoTitulo \"Rooms\"", cambio);
            Assert.Contains("action_eltiempo \"Weather\"", cambio);
            string menu = salida.After("drawer open");
            Assert.Contains("#elementoTitulo \"Settings\"", menu);
            Assert.Contains("#elementoTitulo \"Bars and restaurants\"", menu);

            // This run asks for es-ES yet shows English, so the chosen language wins over the
            // locale.
            string siguiente = PhoneRun.Run("--locale es-ES --data " + datos, "screen");
            Assert.Contains("#Home_txtControlAgendaProxEventoTitulo \"Flamenco night\"", siguiente.After("screen"));
        }

        [Fact]
        public void ManualSynchronisation_ShowsNoConnectionOffline_AndOnlineUpdatesTheDateAndReloads_OrShowsTheFailure()
        {
            string datos = Path.Combine(Path.GetTempPath(), "inhotel-sync-" + System.Guid.NewGuid().ToString("N"));
            string salida = PhoneRun.Run("--locale es-ES --data " + datos, "drawer open", "group left_drawer 10", "network off",
                "tap imgAjustesInHotelSincronizar", "button positive", "network on", "tap txtAjustesInHotelSincronizar",
                "drawer open", "group left_drawer 10");

            Assert.Contains("dialog: \"Atención\" \"No hay conexión a Internet\"", salida.After("tap imgAjustesInHotelSincronizar"));
            Assert.Contains("#Home_txtNombreHotel \"Hotel Plaza Sol\"", salida.After("tap txtAjustesInHotelSincronizar"));
            // The sync date is read while offline and again after the online sync; the two must
            // differ.
            string antes = Fecha(salida.After("network off"));
            string despues = Fecha(salida.After("group left_drawer 10"));
            Assert.NotEqual(antes, despues);

            // With the network up but no backend answering, the sync fails: its reason is shown on the settings screen.
            var libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            string fallo = PhoneRun.Run("--locale es-ES --port " + puerto + " --data " + datos, "drawer open", "group left_drawer 10",
                "tap txtAjustesInHotelSincronizar").After("tap txtAjustesInHotelSincronizar");
            // The dialog text starts with the connection error, and the screen stays on Settings.
            Assert.Contains("dialog: \"Atención\" \"Connection refused", fallo);
            Assert.Contains("#txtAjustesInHotelCiudad \"Español\"", fallo);
        }

        static string Fecha(string pantalla)
        {
            // Takes the text after the label's prefix; a missing label fails with the whole screen
            // as the message.
            var m = Regex.Match(pantalla, "#txtAjustesInHotelSincronizar \"Última sincronización: ([^\"]+)\"");
            Assert.True(m.Success, pantalla);
            return m.Groups[1].Value;
        }
    }
}
