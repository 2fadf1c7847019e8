/*
 * Checks the navigation drawer in scripted runs: the hotel's group list and social buttons, and,
 * against a local HotelBackend, that a sync after leaving the app changes the drawer only once it
 * closes. The second test fills a fresh data folder with one run, edits rows on the server and
 * backdates the last sync, then runs again.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BinaryInHotel.Tests
{
    public class DrawerTests
    {
        [Fact]
        public void Drawer_ListsTheHotelsGroups_AndEachSocialButtonOpensItsNetwork()
        {
            // A card chosen in the drawer first: that choice is not taken again when the drawer closes later.
            string salida = PhoneRun.Run("--locale es-ES", "drawer open", "child left_drawer 3 0",
                "drawer open", "tap ibtnFacebook", "menu home", "tap ibtnTwitter", "menu home", "drawer close");

            string abierto = salida.After("drawer open");
            Assert.DoesNotContain("menu:", abierto);
            // Titles are taken in printed order, so Assert.Equal checks both which eleven groups
            // appear and their order.
            var grupos = Regex.Matches(abierto, "#elementoTitulo \"([^\"]*)\"").Select(m => m.Groups[1].Value);
            Assert.Equal(new[] { "Inicio", "El hotel", "Localización", "Habitaciones", "Bares y restaurantes", "Instalaciones",
                "Actividades", "Experiencias", "Contacto", "Ajustes", "Acerca de" }, grupos);
            Assert.Contains("#elementoIcono image @drawable/ic_menu_habitaciones", abierto);
            // The three social buttons must be printed on consecutive lines in this order.
            Assert.Contains("ImageButton #ibtnWebLink\n        ImageButton #ibtnFacebook\n        ImageButton #ibtnTwitter\n", abierto);

            string facebook = salida.After("tap ibtnFacebook");
            Assert.Contains("#webViewSocial url https://www.facebook.com/HotelPlazaSolMadrid", facebook);
            Assert.DoesNotContain("action_localizacion", facebook);
            Assert.Contains("#webViewSocial url https://twitter.com/HotelPlazaSol", salida.After("tap ibtnTwitter"));
            // Closing the drawer without a choice stays on the screen.
            Assert.Contains("#webViewSocial url https://twitter.com/HotelPlazaSol", salida.After("drawer close"));
        }

        [Fact]
        public void BackgroundSync_OnLeavingTheApp_RebuildsTheDrawerWhenItCloses()
        {
            // Port 0 lets the server choose a free port, read back from its first URL and handed
            // to the app.
            var backend = HotelBackend.BackendServer.Start(0);
            try
            {
                string url = backend.Urls.First(), puerto = new Uri(url).Port.ToString();
                string datos = Path.Combine(Path.GetTempPath(), "inhotel-drawer-" + Guid.NewGuid().ToString("N"));
                PhoneRun.Run("--data " + datos + " --port " + puerto);

                using (var http = new HttpClient())
                {
                    Cambiar(http, url + "/tables/HotelSeccionLocalization/sec-habitaciones-es-ES", "{\"Nombre\":\"Dormitorios\"}");
                    // The Spanish rooms group is renamed and the Facebook address emptied on the
                    // server, so after the sync the drawer must show the new title and no Facebook
                    // button.
                    Cambiar(http, url + "/tables/HotelLocalization/YOUR_HOTEL_ID-es-ES", "{\"UrlFacebook\":\"\"}");
                }
                string config = Path.Combine(datos, "configuration.xml");
                // Moving the last sync five hours back is what makes the background and foreground
                // steps below sync.
                File.WriteAllText(config, Regex.Replace(File.ReadAllText(config),
                    "<HoraUltimaSincronizacion>[^<]*<", "<HoraUltimaSincronizacion>" + DateTime.Now.AddHours(-5).ToString("o") + "<"));

                string salida = PhoneRun.Run("--data " + datos + " --port " + puerto,
                    "background", "foreground", "drawer open", "tap ibtnFacebook", "drawer close", "drawer open");

                // While the drawer stays open it keeps the old title, but the tap already sees the
                // emptied Facebook address and shows the unavailable toast.
                string antes = salida.After("tap ibtnFacebook");
                Assert.Contains("\"Habitaciones\"", antes);
                Assert.Contains("toast: La red social no está disponible", antes);
                // Opened again after closing, the drawer is rebuilt from the synced data.
                string despues = salida.After("drawer open");
                Assert.Contains("#elementoTitulo \"Dormitorios\"", despues);
                Assert.DoesNotContain("ibtnFacebook", despues);
            }
            finally
            {
                backend.StopAsync().Wait();
            }
        }

        static void Cambiar(HttpClient http, string fila, string json)
        {
            // EnsureSuccessStatusCode throws on any non-success status, so a rejected change fails
            // the test at once.
            var peticion = new HttpRequestMessage(HttpMethod.Patch, fila) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            http.Send(peticion).EnsureSuccessStatusCode();
        }
    }
}
