/*
 * Room service kinds, such as wake-up call, laundry or Wi-Fi; SinServicio means none.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum Servicio
    {
        Despertador
        , Lavanderia
        , CambioSabanas
        , CambioToallas
        , Telefono
        , Television
        , Wifi
        , SinServicio
    }
}
