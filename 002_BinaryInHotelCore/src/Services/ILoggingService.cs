namespace Binary.InHotel.Core.Services
{
    /// <summary>
    /// Servicio de registro de mensajes; la plataforma da la implementación.
    /// </summary>
    public interface ILoggingService
    {
        bool Enabled { get; set; }

        void Info(string tag, string message);

        void Warn(string tag, string message);

        void Error(string tag, string message);

        void Wtf(string tag, string message);
    }
}
