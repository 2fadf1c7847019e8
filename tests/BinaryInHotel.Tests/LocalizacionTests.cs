/*
 * Checks the Localization map web view: loaded with the hotel's coordinates, replaced by the error
 * text when the app returns to the foreground offline, and loaded again on the next return with
 * the network on.
 */
using Xunit;

namespace BinaryInHotel.Tests
{
    public class LocalizacionTests
    {
        [Fact]
        public void TheMapLoadsTheHotelsLocation_WithoutNetworkTheErrorText_AndTheMapAgainWhenTheNetworkIsBack()
        {
            string salida = PhoneRun.Run("", "menu action_localizacion", "network off", "background", "foreground", "screen",
                "network on", "background", "foreground");

            string mapa = "WebView #Localizacion_webView url https://www.google.es/maps?q=40.4168,-3.7038";
            Assert.Contains(mapa, salida.After("menu action_localizacion"));
            Assert.DoesNotContain("Localizacion_txtInformacionErrorCarga", salida.After("menu action_localizacion"));
            // Once the page is loaded, neither the error text nor the progress bar remains.
            Assert.DoesNotContain("Localizacion_prgBar", salida.After("menu action_localizacion"));

            string sinRed = salida.After("screen");
            Assert.Contains("#Localizacion_txtInformacionErrorCarga \"No se pudo cargar la página\"", sinRed);
            Assert.DoesNotContain("WebView", sinRed);
            Assert.DoesNotContain("Localizacion_prgBar", sinRed);

            Assert.Contains(mapa, salida.After("foreground"));
        }
    }
}
