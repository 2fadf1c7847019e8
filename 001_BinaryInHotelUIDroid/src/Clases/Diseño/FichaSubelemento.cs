/*
 * Turns the icon type of a localized card sub-element into the drawable resource id shown beside
 * it, with one fixed case per type and 0 for a type that has no drawable.
 */
using Binary.InHotel.Core.Entidades;

namespace Binary.InHotel.UI.Droid.Clases.Diseño
{
    /// <summary>
    /// Icon of a card's sub-element by its type; 0 when the type has none.
    /// </summary>
    public static class FichaSubelemento
    {
        /// <summary>
        /// The parameter type is written in full because inside this namespace a bare
        /// FichaSubelemento names this static class, not the entity. A null fse throws a
        /// NullReferenceException when TipoIcono is read.
        /// </summary>
        public static int GetIconoId(Core.Entidades.Localized.FichaSubelemento fse)
        {
            switch (fse.TipoIcono)
            {
                // Drawable names do not always follow the type name (Television gives ic_menu_tv,
                // PantallaPlana gives ic_menu_tvplana), so a new type needs both a drawable and
                // its own case here.
                case FichaSubelementos.Despertador: return Resource.Drawable.ic_menu_despertador;
                case FichaSubelementos.Lavanderia: return Resource.Drawable.ic_menu_lavanderia;
                case FichaSubelementos.CambioSabanas: return Resource.Drawable.ic_menu_sabanas;
                case FichaSubelementos.CambioToallas: return Resource.Drawable.ic_menu_toallas;
                case FichaSubelementos.Telefono: return Resource.Drawable.ic_menu_telefono;
                case FichaSubelementos.Television: return Resource.Drawable.ic_menu_tv;
                case FichaSubelementos.Wifi: return Resource.Drawable.ic_menu_wifi;
                case FichaSubelementos.AireAcondicionado: return Resource.Drawable.ic_menu_aire;
                case FichaSubelementos.Amenities: return Resource.Drawable.ic_menu_amenities;
                case FichaSubelementos.Bañera: return Resource.Drawable.ic_menu_banera;
                case FichaSubelementos.BañoCompleto: return Resource.Drawable.ic_menu_banocompleto;
                case FichaSubelementos.CajaFuerte: return Resource.Drawable.ic_menu_cajafuerte;
                case FichaSubelementos.Calefaccion: return Resource.Drawable.ic_menu_calefaccion;
                case FichaSubelementos.CalentadorAgua: return Resource.Drawable.ic_menu_calentadoragua;
                case FichaSubelementos.Ducha: return Resource.Drawable.ic_menu_ducha;
                case FichaSubelementos.Espejo: return Resource.Drawable.ic_menu_espejo;
                case FichaSubelementos.Hidromasaje: return Resource.Drawable.ic_menu_hidromasaje;
                case FichaSubelementos.Jacuzzi: return Resource.Drawable.ic_menu_jacuzzi;
                case FichaSubelementos.MiniBar: return Resource.Drawable.ic_menu_minibar;
                case FichaSubelementos.Mp3: return Resource.Drawable.ic_menu_mp3;
                case FichaSubelementos.Secador: return Resource.Drawable.ic_menu_secador;
                case FichaSubelementos.TeyCafe: return Resource.Drawable.ic_menu_teycafe;
                case FichaSubelementos.ToallasPiscina: return Resource.Drawable.ic_menu_toallaspiscina;
                case FichaSubelementos.PantallaPlana: return Resource.Drawable.ic_menu_tvplana;
                case FichaSubelementos.Ventilador: return Resource.Drawable.ic_menu_ventilador;
                // 0 is never a valid Android resource id, so the result can be tested against 0
                // before it is used. A new type with no case lands here without any error.
                default: return 0;
            }
        }
    }
}
