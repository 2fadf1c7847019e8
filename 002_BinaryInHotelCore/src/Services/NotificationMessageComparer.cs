namespace Binary.InHotel.Core.Services
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Implementa la comparación de elementos <see cref="NotificationMessage"/>.
    /// </summary>
    /// <typeparam name="TProperty">Tipo de propiedad comparada.</typeparam>
    public class NotificationMessageComparer<TProperty> : IComparer<NotificationMessage> where TProperty : IComparable
    {
        /// <summary>
        /// Contiene la propiedad con la que se comparan los elementos.
        /// </summary>
        private Func<NotificationMessage, TProperty> func;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="NotificationMessageComparer{TProperty}"/> con la expresión de comparación indicada.
        /// </summary>
        /// <param name="comparison">Expresión a usar en la comparación.</param>
        internal NotificationMessageComparer(Func<NotificationMessage, TProperty> comparison)
        {
            if (comparison == null)
            {
                throw new ArgumentNullException("comparison", string.Format("{0} is null.", "comparison"));
            }

            this.func = comparison;
        }

        /// <summary>
        /// Compara dos objetos y devuelve un valor que indica si el primer valor es inferior, igual o superior al segundo.
        /// </summary>
        /// <param name="x">Valor a comparar. Usa la propiedad asignada al construir el comparador.</param>
        /// <param name="y">Valor a comparar. Usa la propiedad asignada al construir el comparador.</param>
        /// <returns>
        /// Devuelve uno de los siguientes valores: siendo x y y los valores comparados:
        /// Valor inferior a 0 si x es menor que y.
        /// Cero si x es igual a y.
        /// Mayor que cero si x es mayor que y.
        /// </returns>
        public int Compare(NotificationMessage x, NotificationMessage y)
        {
            // The selector receives x and y as given, so it must tolerate any null elements in the
            // list.
            TProperty valueX = this.func(x);
            TProperty valueY = this.func(y);

            // Ordering follows TProperty's CompareTo. The store passes negated ticks, so a later
            // date sorts first.
            return valueX.CompareTo(valueY);
        }
    }
}
