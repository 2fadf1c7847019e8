using System;

namespace Binary.InHotel.Core.IoC
{
    /// <summary>
    /// El tipo ya está registrado en el contenedor.
    /// </summary>
    public class AlreadyRegisteredException : Exception
    {
        public AlreadyRegisteredException(string message) : base(message) { }
    }

    /// <summary>
    /// El tipo pedido no está registrado en el contenedor.
    /// </summary>
    public class NotRegisteredException : Exception
    {
        public NotRegisteredException(string message) : base(message) { }
    }
}
