/*
 * Runs the Experiences screen, drawer group 7, in a fresh data folder. It covers the listed
 * experiences, the entry form and its checks, and a sent experience that is stored locally and
 * pushed by a manual sync from Settings. The stored row is then read straight from the app's
 * SQLite file.
 */
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

namespace BinaryInHotel.Tests
{
    public class ExperienciasTests
    {
        [Fact]
        public void ApprovedExperiencesListedNewestFirst_ASentFormIsStoredAndTheNextSyncPushesIt()
        {
            string datos = Path.Combine(Path.GetTempPath(), "inhotel-exp-" + System.Guid.NewGuid().ToString("N"));
            string salida = PhoneRun.Run("--data " + datos, "drawer open", "group left_drawer 7",
                "tap imgButtonExperienciasDown", "tap btnExperienciasEnviar",
                "type edtExperienciasEntradaNombre Ana P.", "tap btnExperienciasEnviar",
                "type edtExperienciasEntradaComentario Muy limpio", "rate ratBarExperienciasEntrada 4", "tap btnExperienciasEnviar",
                "drawer open", "group left_drawer 10", "tap txtAjustesInHotelSincronizar", "drawer open", "group left_drawer 7");

            string lista = salida.After("group left_drawer 7");
            // Items alternate two background colours in a fixed order; one stored experience and
            // the one just sent are not listed.
            Assert.Matches("(?s)\\[0\\] RelativeLayout #relExperiencia background #FFE5E5E5.*\"Anna M.\".*\\[1\\] RelativeLayout #relExperiencia background #FFD8D8D8.*\"John S.\".*\\[2\\].*\"Lucía G.\"", lista);
            Assert.DoesNotContain("Marco R.", lista);
            Assert.DoesNotContain("Ana P.", lista);
            Assert.DoesNotContain("#txtExperienciasRelacionInfoTotal", lista);

            string formulario = salida.After("tap imgButtonExperienciasDown");
            // The rating bar starts at 1 of 5 and the required fields are marked with an asterisk.
            Assert.Contains("#ratBarExperienciasEntrada rating 1/5", formulario);
            Assert.Contains("\"Nombre *\"", formulario);
            Assert.Contains("\"Comentario *\"", formulario);
            // Each toast must appear before the field it asks for is typed, name first and comment
            // second.
            Assert.Matches("(?s)toast: Indique su nombre.*> type edtExperienciasEntradaNombre.*toast: Escriba un comentario.*> type edtExperienciasEntradaComentario", salida);
            string enviado = salida.After("tap btnExperienciasEnviar");
            Assert.Contains("toast: Enviando...", enviado);
            Assert.Contains("#lstExperienciasRelacion", enviado);

            // Exactly one insert into HotelExperiencia is logged in the whole run; its id finds
            // the row below.
            string id = Assert.Single(Regex.Matches(salida, "tables: HotelExperiencia (\\w+) inserted")).Groups[1].Value;
            Assert.Contains("inserted", salida.After("tap txtAjustesInHotelSincronizar"));
            using (var c = new SqliteConnection("Data Source=" + Path.Combine(datos, "InHotelApp.db")))
            {
                c.Open();
                var cmd = new SqliteCommand("SELECT json FROM HotelExperiencia WHERE id = $id", c);
                cmd.Parameters.AddWithValue("$id", id);
                string fila = (string)cmd.ExecuteScalar();
                Assert.Contains("\"HotelId\":\"YOUR_HOTEL_ID\",\"IdiomaId\":\"es-ES\",\"NombreCliente\":\"Ana P.\",\"Comentario\":\"Muy limpio\",\"Calificacion\":4", fila);
                // An empty __operations table shows that the sync left no pending operation.
                Assert.Equal(0L, (long)new SqliteCommand("SELECT COUNT(*) FROM __operations", c).ExecuteScalar());
            }
        }
    }
}
