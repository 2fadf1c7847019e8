/*
 * Maps a Spanish service label to a Servicio value, falling back to SinServicio when no label
 * matches.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public static class ServicioTipo
    {
        public static Servicio Obtener(string idServicio)
        {
            // Valor predeterminado
            var tipoServicio = Servicio.SinServicio;

            // Matching is exact and case-sensitive, with no trimming. For example, "wi-fi gratis"
            // matches no case and gives SinServicio. A null label also reaches the default.
            switch (idServicio)
            {
                case "Wi-fi gratis":
                    tipoServicio = Servicio.Wifi;
                    break;
                case "Televisión por cable":
                    tipoServicio = Servicio.Television;
                    break;
                case "Teléfono directo":
                    tipoServicio = Servicio.Telefono;
                    break;
                case "Despertador":
                    tipoServicio = Servicio.Despertador;
                    break;
                case "Lavandería":
                    tipoServicio = Servicio.Lavanderia;
                    break;
                // The plain and daily towel labels both map to CambioToallas, and the sheet labels
                // below do the same, so the result does not keep the daily frequency.
                case "Cambio de toallas":
                    tipoServicio = Servicio.CambioToallas;
                    break;
                case "Cambio de toallas diario":
                    tipoServicio = Servicio.CambioToallas;
                    break;
                case "Cambio de sábanas":
                    tipoServicio = Servicio.CambioSabanas;
                    break;
                case "Cambio de sábanas diario":
                    tipoServicio = Servicio.CambioSabanas;
                    break;
            }
            return tipoServicio;
        }
    }
}
