/*
 * Checks the weather screen opened from the home panel. With network and backend it shows current
 * weather and a forecast from Today, and back returns home. Offline or with the backend
 * unreachable it shows a warning and no forecast.
 */
using System.IO;
using Xunit;

namespace BinaryInHotel.Tests
{
    public class ElTiempoTests
    {
        [Fact]
        public void ElTiempo_FromTheHomePanel_ShowsTheCurrentWeatherAndTheForecast_AndBackReturnsHome()
        {
            string salida = PhoneRun.Run("--locale es-ES", "tap Home_rltHomeElTiempo", "back");

            string tiempo = salida.After("tap Home_rltHomeElTiempo");
            Assert.Contains("#txtEstado \"Cielo claro\"", tiempo);
            Assert.Contains("#txtTemperatura \"22 °C\"", tiempo);
            Assert.Contains("#txtForecastPrevision \"Previsión\"", tiempo);
            Assert.Contains("#tiempoForecastDiaSemana \"Hoy\"", tiempo);
            Assert.Contains("#tiempoForecastDiaSemana \"Mañana\"", tiempo);
            Assert.Contains("#txtTitulo \"Lluvia ligera\"", tiempo);
            Assert.Contains("#txtTemperaturaMax \"Máx: 27 °C\"", tiempo);
            Assert.Contains("#Home_txtNombreHotel", salida.After("back"));
        }

        [Fact]
        public void ElTiempo_WithoutNetworkOrWithoutTheService_ShowsItsWarningAndNoForecast()
        {
            string datos = Path.Combine(Path.GetTempPath(), "inhotel-tiempo-" + System.Guid.NewGuid().ToString("N"));
            string sinRed = PhoneRun.Run("--data " + datos, "network off", "tap Home_rltHomeElTiempo", "back");

            string tiempo = sinRed.After("tap Home_rltHomeElTiempo");
            Assert.Contains("#txtEstado \"No hay conexión a Internet\"", tiempo);
            Assert.Contains("#imgElTiempoEstado image @drawable/menu0", tiempo);
            Assert.DoesNotContain("#tiempoForecastDiaSemana", tiempo);
            // Back on the home panel, the weather tile also shows the offline text and the no-info
            // icon.
            Assert.Contains("#Home_txtHomeEltiempoEstado \"Sin conexión\"", sinRed.After("back"));
            Assert.Contains("#Home_imgHomeEltiempoIcono image @drawable/eltiempo_no_info", sinRed.After("back"));

            // The backend (and the weather service with it) cannot be reached.
            string sinServicio = PhoneRun.Run("--data " + datos + " --port 1", "tap Home_rltHomeElTiempo");
            tiempo = sinServicio.After("tap Home_rltHomeElTiempo");
            // The network is on here, so the message differs from the offline one, and the
            // forecast header shows it too.
            Assert.Contains("#txtEstado \"El tiempo no está disponible\"", tiempo);
            Assert.Contains("#txtForecastPrevision \"El tiempo no está disponible\"", tiempo);
            Assert.DoesNotContain("#tiempoForecastDiaSemana", tiempo);
        }
    }
}
