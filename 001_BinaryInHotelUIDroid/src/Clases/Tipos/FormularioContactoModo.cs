/*
 * Contact form modes: EntradaDatos for data entry, InformacionDatos for showing information.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum FormularioContactoModo
    {
        EntradaDatos
        , InformacionDatos
    }
}
