using System.Linq;
using Xunit;

namespace BinaryInHotel.Tests
{
    public class AgendaTests
    {
        [Fact]
        public void Agenda_ShowsTheWeekAndTheChosenDaysEvents_FromTheTopBarAndFromTheNextEvent()
        {
            string salida = PhoneRun.Run("--locale es-ES", "menu action_agenda", "menu action_home",
                "tap Home_rltControlAgendaProxEvento", "tap ibtnAgendaAdelante", "tap txtSemanaJueves", "tap ibtnAgendaAtras");

            // From the top bar: today's box, the only black one, is the chosen one.
            var hoy = salida.After("menu action_agenda").Split('\n').Where(l => l.Contains("color #FF000000")).ToList();
            Assert.Single(hoy);
            Assert.Contains("background @drawable/agenda_semana_Seleccion_style", hoy[0]);

            // From the next event (Tue 4 Jun 2030): its week, its day chosen, the event expanded.
            string evento = salida.After("tap Home_rltControlAgendaProxEvento");
            Assert.Contains("#txtSemanaLunes \"03\" color #FFBBBBBB background @drawable/agenda_semana_NoSeleccion_style", evento);
            Assert.Contains("#txtSemanaMartes \"04\" bold color #FFBBBBBB background @drawable/agenda_semana_Seleccion_style", evento);
            Assert.Contains("#txtSemanaMesMartes \"JUN\"", evento);
            Assert.Contains("#txtAgendaEventoTitulo \"Cata de vinos\"", evento);
            Assert.Contains("#txtAgendaEventoDescripcion \"Vinos de Madrid con el sumiller.\"", evento);
            Assert.DoesNotContain("#txtAgendaNoHayEventos", evento);

            // A week forward: the event week, days with events in bold, Monday chosen with its events.
            string semana = salida.After("tap ibtnAgendaAdelante");
            Assert.Contains("#txtSemanaLunes \"10\" bold color #FFBBBBBB background @drawable/agenda_semana_Seleccion_style", semana);
            Assert.Contains("#txtSemanaMartes \"11\" color", semana);
            Assert.Contains("#txtSemanaMiercoles \"12\" bold", semana);
            Assert.Contains("#txtSemanaJueves \"13\" color", semana);
            Assert.Contains("#txtSemanaViernes \"14\" bold", semana);
            Assert.Contains("#txtSemanaSabado \"15\" bold", semana);
            Assert.Contains("#txtSemanaDomingo \"16\" color", semana);
            Assert.Contains("#txtAgendaEventoTitulo \"Visita guiada\"", semana);
            Assert.Contains("#txtAgendaEventoTitulo \"Concierto de jazz\"", semana);

            string jueves = salida.After("tap txtSemanaJueves");
            Assert.Contains("#txtSemanaJueves \"13\" color #FFBBBBBB background @drawable/agenda_semana_Seleccion_style", jueves);
            Assert.Contains("#txtAgendaNoHayEventos \"No hay eventos en la agenda\"", jueves);
            Assert.DoesNotContain("#txtAgendaEventoTitulo", jueves);

            Assert.Contains("#txtSemanaLunes \"03\" color #FFBBBBBB background @drawable/agenda_semana_Seleccion_style", salida.After("tap ibtnAgendaAtras"));
        }
    }
}
