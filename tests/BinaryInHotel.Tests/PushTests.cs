/*
 * Sends push messages to a run with a fresh data folder and follows them through the system
 * notification, the unread badge on the menu icon, the list and its dialog, and opening a
 * notification while running. A cold start with --notification 0 on the same data follows.
 */
using System.IO;
using Xunit;

namespace BinaryInHotel.Tests
{
    public class PushTests
    {
        [Fact]
        public void AMessage_IsNotifiedCountedListedAndShown_AlsoFromItsNotificationWhileRunningAndOnAColdStart()
        {
            string datos = Path.Combine(Path.GetTempPath(), "inhotel-push-" + System.Guid.NewGuid().ToString("N"));
            string salida = PhoneRun.Run("--data " + datos, "push Hola", "push Adios", "menu action_eltiempo",
                "menu action_notificaciones", "item Notificaciones_lsitview 1", "button positive", "notification 0", "push Tercero");

            Assert.Contains("notification #1: \"Hotel Plaza Sol\" \"Hola\"", salida.After("push Hola"));
            Assert.Contains("action_notificaciones \"Notificaciones\" @drawable/ic_menu_notificaciones_2", salida.After("menu action_eltiempo"));
            Assert.Contains("[0] RelativeLayout #relLayNotificaciones", salida.After("menu action_notificaciones"));
            // Unread items are bold and the list is newest first, so Adios comes before Hola.
            Assert.Contains("#notificacionTexto \"Adios\" bold\n        [1] RelativeLayout", salida.After("menu action_notificaciones"));
            string leida = salida.After("item Notificaciones_lsitview 1");
            Assert.Contains("dialog: \"Hotel Plaza Sol\" \"Hola\"", leida);
            Assert.Contains("#notificacionTexto \"Hola\"\n", leida);
            Assert.Contains("dialog: \"Hotel Plaza Sol\" \"Adios\"", salida.After("notification 0"));

            string fria = PhoneRun.Run("--data " + datos + " --notification 0", "menu action_notificaciones");
            Assert.Contains("dialog: \"Hotel Plaza Sol\" \"Tercero\"", fria);
            // All three messages have been opened by now, so none is bold.
            Assert.DoesNotContain("bold", fria.After("menu action_notificaciones"));
        }
    }
}
