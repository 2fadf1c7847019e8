/*
 * Room equipment kinds, such as air conditioning, safe, minibar or flat screen; SinEquipamiento,
 * the last value, stands for no equipment.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum Equipamiento
    {
        AireAcondicionado
        , Amenities
        , Bañera
        , BañoCompleto
        , CajaFuerte
        , Calefaccion
        , CalentadorAgua
        , Ducha
        , Espejo
        , Hidromasaje
        , Jacuzzi
        , MiniBar
        , Mp3
        , Secador
        , TeyCafe
        , ToallasPiscina
        , PantallaPlana
        , Ventilador
        , SinEquipamiento
    }
}
