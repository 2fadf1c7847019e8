namespace Binary.InHotel.Core.Services
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Proporciona un mecanismo de almacenaje en caché de objetos. Se asocia un identificador a cada objeto para poderlos recuperar posteriormente.
    /// </summary>
    public class CacheService : ICacheService
    {
        /// <summary>
        /// Contiene la lista de objetos almacenados. Los objetos se almacenan con un identificador único.
        /// </summary>
        private static Dictionary<string, object> diccionarioObjetos = new Dictionary<string, object>();

        /// <summary>
        /// Crea un nuevo identificador sin asignar.
        /// </summary>
        /// <returns>Nuevo identificador único.</returns>
        private string CrearNuevoIdentificador()
        {
            // The loop retries until the 8-character key is unused in the shared dictionary, so
            // Insertar can call Add without risking a duplicate-key exception.
            string identificador;
            do
            {
                // "N" formats the Guid as 32 hex digits without hyphens; keeping the first 8 gives
                // 16^8 possible keys, so collisions are possible and the loop above handles them.
                identificador = Guid.NewGuid().ToString("N").Substring(0, 8);
            }
            while (diccionarioObjetos.ContainsKey(identificador));

            return identificador;
        }

        /// <summary>
        /// Inserta el objeto indicado en la cache y devuelve el identificador con el que se ha insertado.
        /// </summary>
        /// <param name="objeto">Objeto a insertar. No puede ser null.</param>
        /// <returns>Identificador con el que se ha insertado el objeto.</returns>
        /// <exception cref="System.ArgumentNullException">El <paramref name="objeto"/> es null.</exception>
        public string Insertar(object objeto)
        {
            if (objeto == null)
            {
                throw new ArgumentNullException("objeto", "objeto is null.");
            }

            string identificador = CrearNuevoIdentificador();
            // The dictionary is static, so every CacheService instance shares these entries.
            // Nothing here locks, so concurrent callers see unsynchronised access.
            diccionarioObjetos.Add(identificador, objeto);

            return identificador;
        }

        /// <summary>
        /// Inserta el objeto indicado asignándole el identificador especificado.
        /// </summary>
        /// <param name="objeto">Objeto a almacenar. No puede ser null.</param>
        /// <param name="identificador">Identificador con el que se almacena el objeto. No puede ser null o estar vacío.</param>
        /// <exception cref="System.ArgumentNullException">El objeto indicado es null.</exception>
        /// <exception cref="System.ArgumentException">El <paramref name="identificador"/> es null o está vacío.</exception>
        /// <exception cref="System.ArgumentException">El identificador ya existe en la caché.</exception>
        public void Insertar(object objeto, string identificador)
        {
            if (objeto == null)
            {
                throw new ArgumentNullException("objeto", string.Format("{0} is null.", "objeto"));
            }

            if (string.IsNullOrEmpty(identificador))
            {
                throw new ArgumentException(string.Format("{0} es null o está vacío.", "identificador"), "identificador");
            }

            // Existe treats whitespace-only keys as absent, but IsNullOrEmpty above lets such a
            // key through, so "  " can be stored here.
            if (this.Existe(identificador))
            {
                throw new ArgumentException("El identificador indicado ya existe en la caché.", "identificador");
            }

            diccionarioObjetos.Add(identificador, objeto);
        }

        /// <summary>
        /// Reemplaza un objeto guardado en la caché por otro objeto.
        /// </summary>
        /// <param name="objeto">Objeto que reemplaza al existente.</param>
        /// <param name="identificador">Identificador del objeto.</param>
        public void Reemplazar(object objeto, string identificador)
        {
            if (objeto == null)
            {
                throw new ArgumentNullException("objeto", string.Format("{0} is null.", "objeto"));
            }

            if (string.IsNullOrEmpty(identificador))
            {
                throw new ArgumentException(string.Format("{0} is null or empty.", "identificador"), "identificador");
            }

            // Remove returns false when the key is missing, so Reemplazar also acts as an insert
            // for a new identifier.
            diccionarioObjetos.Remove(identificador);
            diccionarioObjetos.Add(identificador, objeto);
        }

        /// <summary>
        /// Extrae el objeto cuyo identificador coincide con el indicado.
        /// </summary>
        /// <param name="identificador">Identificador asignado a un objeto almacenado en la caché. No puede ser null o estar vacío.</param>
        /// <returns>Objeto asociado al identificador indicado.</returns>
        /// <exception cref="System.ArgumentException">El <paramref name="identificador"/> es null o está vacío.</exception>
        /// <exception cref="System.ArgumentException">No hay ningún objeto que coincida con el identificador indicado.</exception>
        public object Extraer(string identificador)
        {
            if (string.IsNullOrEmpty(identificador))
            {
                throw new ArgumentException(string.Format("{0} es null o está vacío.", "identificador"), "identificador");
            }

            object objeto;

            // A missing key throws rather than returning null, so callers should check Existe
            // first when absence is expected.
            if (!diccionarioObjetos.TryGetValue(identificador, out objeto))
            {
                throw new ArgumentException("No hay ningún objeto que coincida con el identificador indicado.");
            }

            // Extraer is a one-time read: the entry is removed, and a second call with the same
            // identifier throws.
            diccionarioObjetos.Remove(identificador);
            return objeto;
        }

        /// <summary>
        /// Comprueba si existe o no un objeto con un identificador determinado.
        /// </summary>
        /// <param name="identificador">Identificador del objeto a buscar.</param>
        /// <returns>True si existe un objeto asociado con el identificador indicado.</returns>
        public bool Existe(string identificador)
        {
            // Null, empty and whitespace keys return false here instead of throwing, unlike the
            // other members.
            if (string.IsNullOrWhiteSpace(identificador))
            {
                return false;
            }

            return diccionarioObjetos.ContainsKey(identificador);
        }
    }
}
