/*
 * Walks the drawer into the rooms group and a room card, expands the card's element groups one
 * after another, then opens the hotel group. It checks titles, descriptions and the indexes of the
 * expanded rows.
 */
using Xunit;

namespace BinaryInHotel.Tests
{
    public class SeccionTests
    {
        [Fact]
        public void ACard_ShowsTitleDescriptionAndElements_AGroupOpensItsSubelementsAndClosesTheOthers_AndTheHotelInformation()
        {
            string salida = PhoneRun.Run("", "drawer open", "group left_drawer 3", "child left_drawer 3 0",
                "group elstFichaElementos 0", "group elstFichaElementos 2", "drawer open", "group left_drawer 1");

            // Rows are printed as [group.child], so [3.1] is the second child of drawer group 3.
            Assert.Contains("[3.1] LinearLayout\n        TextView #menuLateralSubseccionTitulo \"Suite\"", salida.After("group left_drawer 3"));
            string ficha = salida.After("child left_drawer 3 0");
            Assert.Contains("#txtSeccionTitulo \"Habitación doble\"", ficha);
            Assert.Contains("#txtFichaDescripcion \"Habitación amplia con dos camas y vistas a la calle.\"", ficha);
            Assert.Contains("#grupoTitulo \"Equipamiento\"", ficha);
            // No element group is expanded when a card opens.
            Assert.DoesNotContain("[0.0]", ficha);

            string abierto = salida.After("group elstFichaElementos 0");
            Assert.Contains("[0.1] LinearLayout background #FF101010\n          ImageView #grupoSeccionIconoSeccion image @drawable/ic_menu_lavanderia\n          TextView #grupoSeccionTitulo \"Lavandería\"", abierto);

            string contenido = salida.After("group elstFichaElementos 2");
            // Expanding group 2 has collapsed group 0, so its [0.0] row is gone.
            Assert.DoesNotContain("[0.0]", contenido);
            Assert.Contains("[2.0] LinearLayout background #FF101010\n          TextView #grupoSeccionTitulo \"Cuna gratis bajo petición.\"", contenido);

            string hotel = salida.After("group left_drawer 1");
            Assert.Contains("#txtSeccionTitulo \"Hotel Plaza Sol\"", hotel);
            Assert.Contains("#txtFichaDescripcion \"Hotel de cuatro estrellas en el centro de Madrid, a dos pasos de la Puerta del Sol.\"", hotel);
            // The hotel card has Horarios and Contacto as its first two element groups.
            Assert.Contains("[0] LinearLayout background #FF101010\n          TextView #grupoTitulo \"Horarios\"", hotel);
            Assert.Contains("[1] LinearLayout background #FF101010\n          TextView #grupoTitulo \"Contacto\"", hotel);
        }
    }
}
