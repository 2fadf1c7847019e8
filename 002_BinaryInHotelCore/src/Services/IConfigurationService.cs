/*
 * Exposes application settings. The database, image and notification paths are read-only. The last
 * login and sync times, version, new-install flag, temperature format, language, and device and
 * hotel identifiers are read-write. GuardarConfiguracion takes no arguments.
 */
using System;

namespace Binary.InHotel.Core.Services
{
    public interface IConfigurationService
    {
        string DatabasePath { get; }
        string ImagesPath { get; }
        string NotificationsPath { get; }
        DateTime HoraUltimoLogin { get; set; }
        DateTime HoraUltimaSincronizacion { get; set; }
        string VersionAplicacion { get; set; }
        Boolean EsNuevaInstalacion { get; set; }
        FormatoTemperatura FormatoTemperatura { get; set; }
        string IdiomaSeleccionado { get; set; }
        DateTime HoraUltimaSincronizacionMeteorologica { get; set; }
        string IdentificadorDispositivo { get; set; }
        string IdentificadorHotel { get; set; }
        void GuardarConfiguracion();
    }

    /// <summary>
    /// Celsius is zero, so an unset FormatoTemperatura value reads as Celsius.
    /// </summary>
    public enum FormatoTemperatura
    {
        Celsius = 0,
        Fahrenheit = 1
    }
}
