/*
 * Checks the Contact screen, drawer group 8, in a scripted Spanish run: the details panel, the
 * switch to the mail form with the down arrow and back with the up arrow, the form's field checks,
 * the email chooser intent and the website link. A second run in en-GB checks that the link keeps
 * the https scheme of the English record.
 */
using Xunit;

namespace BinaryInHotel.Tests
{
    public class ContactTests
    {
        [Fact]
        public void Contact_ShowsTheHotelDetails_ChecksTheFormInOrder_AndSendsTheEmailChooser()
        {
            string salida = PhoneRun.Run("--locale es-ES", "drawer open", "group left_drawer 8", "tap imgButtonDown",
                "tap btnEnviar", "type edtNombreApellidos Ana", "tap btnEnviar", "type edtEmail ana@correo.example", "tap btnEnviar",
                "type edtMensaje Hola desde la 204", "tap btnEnviar", "tap imgButtonUp", "tap txtWeb", "back");

            string detalles = salida.After("group left_drawer 8");
            Assert.Contains("#txtNombreHotel \"Hotel Plaza Sol\"", detalles);
            Assert.Contains("#txtDirección \"Calle Mayor 10, 28013 Madrid, España\"", detalles);
            Assert.Contains("#txtTelefono \"+34 910 000 000\"", detalles);
            Assert.Contains("#txtEmail \"info@hotelplazasol.example\"", detalles);
            Assert.Contains("#txtHorario \"Horario\"", detalles);
            Assert.Contains("#txtHorarioDetalle \"Todos los días, 24 horas\"", detalles);
            Assert.Contains("#txtWeb \"www.hotelplazasol.example\"", detalles);
            // Details and form are exclusive: the send button appears only after imgButtonDown is
            // tapped, and the hotel name goes away then.
            Assert.DoesNotContain("#btnEnviar", detalles);

            string formulario = salida.After("tap imgButtonDown");
            Assert.Contains("#txtEtiquetaNombreApellidos \"Nombre y apellidos\"", formulario);
            Assert.Contains("#btnEnviar \"Enviar\"", formulario);
            Assert.DoesNotContain("#txtNombreHotel", formulario);

            // One toast per send, for the first field missing; nothing is sent before the form is complete.
            int nombre = salida.IndexOf("toast: Indique su nombre"), email = salida.IndexOf("toast: Indique su email");
            int mensaje = salida.IndexOf("toast: Escriba un mensaje"), intent = salida.IndexOf("intent:");
            // IndexOf gives -1 for a missing text, so this chain fails if any toast is skipped,
            // comes out of order or follows the intent.
            Assert.True(nombre > 0 && nombre < email && email < mensaje && mensaje < intent);
            Assert.Contains("act=android.intent.action.SEND typ=message/rfc822 android.intent.extra.EMAIL=[info@hotelplazasol.example, ] "
                + "android.intent.extra.SUBJECT=Contacto desde la aplicación android.intent.extra.TEXT=Hola desde la 204", salida.After("tap btnEnviar"));

            Assert.Contains("#txtNombreHotel", salida.After("tap imgButtonUp"));
            Assert.Contains("WebView #webViewSocial url http://www.hotelplazasol.example", salida.After("tap txtWeb"));
            Assert.Contains("#txtWeb \"www.hotelplazasol.example\"", salida.After("back"));

            // The English record gives the web address with its secure scheme, which the link keeps.
            string ingles = PhoneRun.Run("--locale en-GB", "drawer open", "group left_drawer 8", "tap txtWeb");
            Assert.Contains("WebView #webViewSocial url https://www.hotelplazasol.example", ingles.After("tap txtWeb"));
        }
    }
}
