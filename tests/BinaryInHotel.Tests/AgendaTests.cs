using System;
using System.Linq;
using Xunit;

namespace BinaryInHotel.Tests
{
    public class AgendaTests
    {
        static readonly string[] Dias = { "Lunes", "Martes", "Miercoles", "Jueves", "Viernes", "Sabado", "Domingo" };

        // The box of a date's weekday, as the agenda writes it: "#txtSemanaJueves "17"".
        static string Caja(DateTime fecha) => "#txtSemana" + Dias[((int)fecha.DayOfWeek + 6) % 7] + " \"" + fecha.Day.ToString("00") + "\"";

        [Fact]
        public void Agenda_ShowsTheWeekAndTheChosenDaysEvents_FromTheTopBarAndFromTheNextEvent()
        {
            string salida = PhoneRun.Run("--locale es-ES", "menu action_agenda", "menu action_home",
                "tap Home_rltControlAgendaProxEvento", "tap ibtnAgendaAdelante", "tap txtSemanaJueves", "tap ibtnAgendaAtras");
            DateTime hoy = DateTime.Today, lunes = hoy.AddDays(-(((int)hoy.DayOfWeek + 6) % 7));

            // From the top bar: today's box, the only black one, is the chosen one, with today's event.
            var negras = salida.After("menu action_agenda").Split('\n').Where(l => l.Contains("color #FF000000")).ToList();
            Assert.Single(negras);
            Assert.Contains(Caja(hoy) + " bold color #FF000000 background @drawable/agenda_semana_Seleccion_style", negras[0]);
            Assert.Contains("#txtAgendaEventoTitulo \"Noche de flamenco\"", salida.After("menu action_agenda"));

            // From the next event (today at 23:59): its week, its day chosen, the event expanded.
            string evento = salida.After("tap Home_rltControlAgendaProxEvento");
            Assert.Contains(Caja(hoy) + " bold color #FF000000 background @drawable/agenda_semana_Seleccion_style", evento);
            Assert.Contains("#txtAgendaEventoTitulo \"Noche de flamenco\"", evento);
            Assert.Contains("#txtAgendaEventoDescripcion \"Cante y baile flamenco.\"", evento);
            Assert.DoesNotContain("#txtAgendaNoHayEventos", evento);

            // A week forward: next week, Monday chosen, the event a week from today in bold.
            string semana = salida.After("tap ibtnAgendaAdelante");
            Assert.Contains(Caja(lunes.AddDays(7)) + " ", semana);
            Assert.Contains("background @drawable/agenda_semana_Seleccion_style", semana.Split('\n').First(l => l.Contains("#txtSemanaLunes")));
            Assert.Contains(Caja(hoy.AddDays(7)) + " bold", semana);

            // A day in bold lists its events; any other says there are none.
            string jueves = salida.After("tap txtSemanaJueves");
            string caja = jueves.Split('\n').First(l => l.Contains(Caja(lunes.AddDays(10))));
            Assert.Contains("background @drawable/agenda_semana_Seleccion_style", caja);
            Assert.Equal(caja.Contains(" bold "), jueves.Contains("#txtAgendaEventoTitulo"));
            Assert.NotEqual(caja.Contains(" bold "), jueves.Contains("#txtAgendaNoHayEventos \"No hay eventos en la agenda\""));

            // A week back: the next event's day again.
            Assert.Contains(Caja(hoy), salida.After("tap ibtnAgendaAtras").Split('\n').First(l => l.Contains("@drawable/agenda_semana_Seleccion_style")));
        }
    }
}
