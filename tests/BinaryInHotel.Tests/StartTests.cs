/*
 * Starts the app through PhoneRun with a locale and a data folder, then checks the screen, push
 * registration and saved files in its output. The first test runs twice on one folder, so the
 * second run sees what the first left behind. The second test checks the no-network message and
 * that a failed download leaves no dialog open.
 */
using System.IO;
using Xunit;

namespace BinaryInHotel.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStart_SynchronisesAndShowsHomeInTheDeviceLanguage_AndTheNextStartGoesStraightToMainActivity()
        {
            // A fresh temporary folder makes the first run start with no database or
            // configuration; the second run reuses it on purpose.
            string datos = Path.Combine(Path.GetTempPath(), "inhotel-start-" + System.Guid.NewGuid().ToString("N"));
            string primera = PhoneRun.Run("--locale en-GB --data " + datos);

            Assert.Contains("activity: MainActivity", primera);
            Assert.Contains("#Home_txtNombreHotel \"Hotel Plaza Sol\"", primera);
            Assert.Contains("#txtModuloGrupoTitulo \"The hotel\"", primera);
            // The tags line must come right after the registration line, and its tags carry the
            // hotel id and the device locale en-GB.
            Assert.Matches(@"push: installation \S+ registered \(gcm, channel APA91b\w+, templates genericMessage\)\npush: installation \S+ tags hotel_YOUR_HOTEL_ID, idioma_en-GB", primera);
            Assert.True(File.Exists(Path.Combine(datos, "InHotelApp.db")));
            Assert.Contains("<IdiomaSeleccionado>en-GB</IdiomaSeleccionado>", File.ReadAllText(Path.Combine(datos, "configuration.xml")));

            // The language saved on the first start is kept, whatever the device's.
            string segunda = PhoneRun.Run("--locale es-ES --data " + datos + " --port 1", "screen");
            Assert.Contains("#Home_txtNombreHotel \"Hotel Plaza Sol\"", segunda.After("screen"));
            Assert.Contains("#txtModuloGrupoTitulo \"The hotel\"", segunda.After("screen"));
        }

        [Fact]
        public void FirstStart_WithoutNetwork_ShowsTheNoInternetMessage_WhoseButtonClosesTheApp_AndAFailedDownloadLeavesNoLoadingDialog()
        {
            // The step "button positive" presses the dialog's positive button, and only the output
            // after it must show the app closed.
            string salida = PhoneRun.Run("--offline", "button positive");

            Assert.Contains("Compruebe su conexión a Internet", salida);
            Assert.Contains("(app closed)", salida.After("button positive"));

            // With no backend the download fails: once its error is closed, no loading dialog is left.
            string sinServidor = PhoneRun.Run("--port 1", "back");
            Assert.Contains("dialog: \"Error\"", sinServidor);
            // Only the output after pressing back is checked, because the error dialog itself is
            // still listed before it.
            Assert.DoesNotContain("dialog:", sinServidor.After("back"));
        }
    }
}
