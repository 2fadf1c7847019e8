using System;

namespace Binary.InHotel.Core.Services
{
    /// <summary>
    /// El servidor no encuentra el recurso pedido (HTTP 404).
    /// </summary>
    public class ResourceNotFoundException : Exception
    {
        public ResourceNotFoundException(string message) : base(message) { }

        public ResourceNotFoundException(string message, Exception innerException) : base(message, innerException) { }
    }
}
