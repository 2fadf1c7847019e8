/*
 * Maps the exact, case-sensitive subsection names Servicios, Equipamiento and Extras to
 * SubElementos values. Any other string, including null, gives NoDefinido.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public static class TipoSubelemento
    {
        public static SubElementos Obtener(string idSubelemento)
        {
            // Valor predeterminado
            var tipoSubelemento = SubElementos.NoDefinido;

            switch (idSubelemento)
            {
                case "Servicios":
                    tipoSubelemento = SubElementos.Servicio;
                    break;
                case "Equipamiento":
                    tipoSubelemento = SubElementos.Equipamiento;
                    break;
                case "Extras":
                    tipoSubelemento = SubElementos.Extras;
                    break;
            }
            return tipoSubelemento;
        }
    }
}
