/*
 * Weekdays in Spanish, from Lunes (0) to Domingo (6).
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum Dia
    {
        Lunes
        , Martes
        , Miercoles
        , Jueves
        , Viernes
        , Sabado
        , Domingo
    }
}
