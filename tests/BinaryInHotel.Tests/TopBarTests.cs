/*
 * Drives the Spanish home screen's top bar through PhoneRun: it taps call, then weather, then
 * home. It checks the menu items and the intent or screen that each tap produces.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BinaryInHotel.Tests
{
    public class TopBarTests
    {
        [Fact]
        public void TopBar_OfHome_CallsTheHotel_AndOpensTheWeather()
        {
            string salida = PhoneRun.Run("--locale es-ES", "menu action_llamar", "menu action_eltiempo", "menu home");

            // The call item dials the hotel's number through a VIEW intent on a tel: address.
            Assert.Equal(new[] { "action_eltiempo", "action_agenda", "action_localizacion", "action_notificaciones", "action_llamar" }, Items(salida.After("menu action_llamar")));
            Assert.Contains("intent: Intent { act=android.intent.action.VIEW dat=tel:+34 910 000 000 }", salida.After("menu action_llamar"));

            string tiempo = salida.After("menu action_eltiempo");
            Assert.Contains("#txtEstado \"Cielo claro\"", tiempo);
            // On the weather screen, action_home takes the first slot in place of action_eltiempo.
            Assert.Equal(new[] { "action_home", "action_agenda", "action_localizacion", "action_notificaciones", "action_llamar" }, Items(tiempo));
            Assert.Contains("ExpandableListView #left_drawer", salida.After("menu home"));
        }

        /// <summary>
        /// Takes the first line that starts with "menu: " and returns each action id followed by a
        /// space and a quote, in the order shown.
        /// </summary>
        static string[] Items(string pantalla) =>
            Regex.Matches(Regex.Match(pantalla, "\nmenu: .*").Value, "(action_\\w+) \"").Select(m => m.Groups[1].Value).ToArray();
    }
}
