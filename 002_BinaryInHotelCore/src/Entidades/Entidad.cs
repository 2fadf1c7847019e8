/*
 * Declares four enums, and every member has an explicit integer value. Sub-elements, element
 * groups and sections each start with NoDefinido at zero, while the theme enum starts with Negro
 * at zero.
 */
namespace Binary.InHotel.Core.Entidades
{
    public enum FichaSubelementos
    {
        /// <summary>
        /// An unset field of an enum type reads as zero, so it reads as NoDefinido here.
        /// </summary>
        NoDefinido = 0,
        Despertador = 1,
        Lavanderia = 2,
        CambioSabanas = 3,
        CambioToallas = 4,
        Telefono = 5,
        Television = 6,
        Wifi = 7,
        AireAcondicionado = 8,
        Amenities = 9,
        /// <summary>
        /// Identifiers containing ñ are valid in C#. Because every value is explicit, reordering
        /// the members does not change their numbers.
        /// </summary>
        Bañera = 10,
        BañoCompleto = 11,
        CajaFuerte = 12,
        Calefaccion = 13,
        CalentadorAgua = 14,
        Ducha = 15,
        Espejo = 16,
        Hidromasaje = 17,
        Jacuzzi = 18,
        MiniBar = 19,
        Mp3 = 20,
        Secador = 21,
        TeyCafe = 22,
        ToallasPiscina = 23,
        PantallaPlana = 24,
        Ventilador = 25
    }

    public enum FichaElementos
    {
        NoDefinido = 0,
        Servicio = 1,
        Equipamiento = 2,
        Extras = 3
    }

    public enum TemaAplicacion
    {

        /// <summary>
        /// Negro is zero, so an unset theme reads as Negro. This enum has no NoDefinido member.
        /// </summary>
        Negro = 0,
        Turquesa = 1,
        Azul = 2,
        Rojo = 3,
        Verde = 4,
        Principal = 5,
        Naranja = 6
    }

    public enum Secciones
    {
        NoDefinido = 0,
        Inicio = 1,
        Hotel = 2,
        Habitaciones = 3,
        BaresRestaurantes = 4,
        Instalaciones = 5,
        Servicios = 6,
        Actividades = 7,
        Zonas = 8,
        Experiencias = 9,
        Contacto = 10,
        Social = 11
    }

}
