/*
 * Maps a room equipment label written in Spanish, English, German or Italian to an Equipamiento
 * value. It defaults to SinEquipamiento when no label matches.
 */
using System;

namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public static class EquipamientoTipo
    {
        public static Equipamiento Obtener(string idEquipamiento)
        {
            // Null becomes an empty string and the text is lowercased, so every case label below
            // must be lowercase. For example, "Air Conditioning" matches as "air conditioning".
            // Spaces are not trimmed, so " safe" matches nothing.
            var id = (idEquipamiento ?? "").ToLower();

            // Valor predeterminado
            var tipoEquipamiento = Equipamiento.SinEquipamiento;

            // Each group lists one label per language for the same item. Some groups use a single
            // label for several languages, such as "jacuzzi" or "minibar".
            switch (id)
            {
                case "aire acondicionado":
                case "air conditioning":
                case "klimaanlage":
                case "aria condizionata":
                    tipoEquipamiento = Equipamiento.AireAcondicionado;
                    break;
                case "pantalla plana lcd":
                case "lcd flat screen":
                case "lcd-flachbild":
                case "a schermo piatto lcd":
                    tipoEquipamiento = Equipamiento.PantallaPlana;
                    break;
                case "caja fuerte":
                case "safe":
                case "sicuro":
                    tipoEquipamiento = Equipamiento.CajaFuerte;
                    break;
                case "calefacción":
                case "heating":
                case "heizung":
                case "riscaldamento":
                    tipoEquipamiento = Equipamiento.Calefaccion;
                    break;
                case "mini bar":
                case "minibar":
                    tipoEquipamiento = Equipamiento.MiniBar;
                    break;
                case "hidromasaje":
                // "tub" and "wanne" map to Hidromasaje, while "bathtub" and "badewanne" map to
                // Bañera below, so only the whole label decides the result.
                case "tub":
                case "wanne":
                case "idromassaggio":
                    tipoEquipamiento = Equipamiento.Hidromasaje;
                    break;
                case "variedad de amenities":
                case "variety of amenities":
                case "vielzahl von annehmlichkeiten":
                case "varietà di servizi":
                    tipoEquipamiento = Equipamiento.Amenities;
                    break;
                case "ducha":
                case "shower":
                case "dusche":
                case "doccia":
                    tipoEquipamiento = Equipamiento.Ducha;
                    break;
                case "jacuzzi":
                    tipoEquipamiento = Equipamiento.Jacuzzi;
                    break;
                case "espejo":
                case "mirror":
                case "spiegel":
                case "specchio":
                    tipoEquipamiento = Equipamiento.Espejo;
                    break;
                // The magnifying mirror labels map to the same Espejo value as the plain mirror
                // labels above, so the two cannot be told apart afterwards.
                case "espejo de aumento":
                case "magnifying mirror":
                case "vergrößerungsspiegel":
                case "specchio ingranditore":
                    tipoEquipamiento = Equipamiento.Espejo;
                    break;
                case "bañera":
                case "bathtub":
                case "badewanne":
                case "vasca":
                    tipoEquipamiento = Equipamiento.Bañera;
                    break;
                case "baño completo":
                case "bathroom":
                case "badezimmer":
                case "bagno":
                    tipoEquipamiento = Equipamiento.BañoCompleto;
                    break;
                case "calentador de agua":
                case "water heater":
                case "wasserkocher":
                case "scaldabagno":
                    tipoEquipamiento = Equipamiento.CalentadorAgua;
                    break;
                case "servicio mp3":
                case "mp3 service":
                case "mp3-service":
                case "servizio di mp3":
                    tipoEquipamiento = Equipamiento.Mp3;
                    break;
                case "té y café":
                case "tea and coffee":
                case "tee und kaffee":
                case "tè e caffè":
                    tipoEquipamiento = Equipamiento.TeyCafe;
                    break;
                case "secador de pelo":
                case "hair dryer":
                case "föhn":
                case "asciugacapelli":
                    tipoEquipamiento = Equipamiento.Secador;
                    break;
                // Spanish has two accepted labels for this item, one with "para la" and one
                // without.
                case "toallas piscina":
                case "toallas para la piscina":
                case "pool towels":
                case "badetücher":
                case "teli piscina":
                    tipoEquipamiento = Equipamiento.ToallasPiscina;
                    break;
                case "ventiladores":
                case "fans":
                case "ventilatoren":
                case "ventilatori":
                    tipoEquipamiento = Equipamiento.Ventilador;
                    break;
            }
            // Returns SinEquipamiento for empty, null or unknown labels.
            return tipoEquipamiento;
        }
    }
}
