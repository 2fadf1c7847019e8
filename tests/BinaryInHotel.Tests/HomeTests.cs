/*
 * Checks the home screen of a Spanish run: hotel name, current weather, today's next agenda event
 * and the section groups. It then checks that selecting gallery item 2 moves the lit dot from
 * points1 to points3.
 */
using Xunit;

namespace BinaryInHotel.Tests
{
    public class HomeTests
    {
        [Fact]
        public void Home_AfterTheFirstStart_ShowsHotelWeatherNextEventAndSections_AndTheDotsFollowTheGallery()
        {
            string salida = PhoneRun.Run("--locale es-ES", "screen", "select Home_galAdapter 2");

            string home = salida.After("screen");
            Assert.Contains("#Home_txtNombreHotel \"Hotel Plaza Sol\"", home);
            Assert.Contains("#Home_imgHomeEltiempoIcono image @drawable/ic_weather_01d_w", home);
            Assert.Contains("#Home_txtHomeEltiempoEstado \"Cielo claro\"", home);
            Assert.Contains("#Home_txtHomeEltiempoTemp \"22 °C\"", home);
            // The date starts with Hoy and today's day number, so the event must fall on the day
            // of the run.
            Assert.Contains("#Home_txtControlAgendaProxEventoFecha \"Hoy " + System.DateTime.Today.Day + " ", home);
            Assert.Contains("#Home_txtControlAgendaProxEventoTitulo \"Noche de flamenco\"", home);
            Assert.Contains("#Home_txtControlAgendaProxEventoHora \"23:59 h\"", home);
            Assert.Contains("#txtModuloGrupoTitulo \"El hotel\"", home);
            Assert.Contains("#txtModuloGrupoTitulo \"Instalaciones\"", home);
            // Actividades is a drawer group but has no tile on the home screen.
            Assert.DoesNotContain("\"Actividades\"", home);
            Assert.Contains("#points1 image @android:drawable/PresenceOnline", home);

            string galeria = salida.After("select Home_galAdapter 2");
            Assert.Contains("#points1 image @android:drawable/PresenceInvisible", galeria);
            Assert.Contains("#points3 image @android:drawable/PresenceOnline", galeria);
        }
    }
}
