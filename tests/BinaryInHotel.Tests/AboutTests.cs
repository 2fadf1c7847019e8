/*
 * Drives a scripted Spanish run to the About screen, drawer group 11, and checks four things: its
 * name, address and version texts, the plain-text share intent, the Social web view opened by the
 * app link, and how that web view behaves when the network goes off and comes back while the app
 * is in the background.
 */
using Xunit;

namespace BinaryInHotel.Tests
{
    public class AboutTests
    {
        [Fact]
        public void About_ShowsNameAddressAndVersion_SharesTheApp_AndOpensItsWebPageInTheSocialScreen()
        {
            string salida = PhoneRun.Run("--locale es-ES", "drawer open", "group left_drawer 11", "tap txtInHotelShare",
                "tap imgInHotelAppsUrl", "back", "network off", "tap txtInHotelAppsUrl", "background", "network on", "foreground");

            string acercade = salida.After("group left_drawer 11");
            Assert.Contains("#imgAcercaDe image file inicio1.png", acercade);
            Assert.Contains("#txtTituloAcercaDe \"Hotel Plaza Sol\"", acercade);
            Assert.Contains("#txtDireccionAcercaDe \"Calle Mayor 10, 28013 Madrid, España\"", acercade);
            Assert.Contains("#txtVersionAcercaDe \"1.0.1\"", acercade);

            Assert.Contains("act=android.intent.action.SEND typ=text/plain android.intent.extra.SUBJECT=Subject "
                + "android.intent.extra.TEXT=Compartir aplicación: InHotel Apps\n\nhttps://inhotelapps.example/descarga", salida.After("tap txtInHotelShare"));

            Assert.Contains("    FrameLayout #content_frame\n      WebView #webViewSocial url https://inhotelapps.example/", salida.After("tap imgInHotelAppsUrl"));
            Assert.Contains("#txtVersionAcercaDe \"1.0.1\"", salida.After("back"));

            // Without network the Social screen shows the no-connection text; back with network it shows the page.
            Assert.Contains("#txtErrorCargaSocial \"No hay conexión a Internet\"", salida.After("tap txtInHotelAppsUrl"));
            // The Social page is loaded again on the return to the foreground, so once the network
            // is back the error text must be gone.
            string vuelta = salida.After("foreground");
            Assert.Contains("WebView #webViewSocial url https://inhotelapps.example/", vuelta);
            Assert.DoesNotContain("#txtErrorCargaSocial", vuelta);
        }
    }
}
