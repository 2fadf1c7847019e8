using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.Sync;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Binary.InHotel.Core.Azure
{
    /// <summary>
    /// Blocking wrappers over the offline-sync table and query APIs, plus a pull helper that
    /// applies parameters to a query.
    /// </summary>
    public static class MobileServiceExtensions
    {
        /// <summary>
        /// Extension method utilizado para insertar un elemento en el servidor desde una tabla IMobileServiceSyncTable.
        /// </summary>
        /// <typeparam name="T">Una entidad serializable.</typeparam>
        /// <param name="table">Una instancia de la clase IMobileServiceSyncTable.</param>
        /// <param name="instance">Un instancia de la entidad T serializable.</param>
        public static void Insert<T>(this IMobileServiceSyncTable<T> table, T instance)
        {
            // Comprobamos que table no sea null.
            if (table == null)
            {
                // Only the table is checked; a null instance is passed through to InsertAsync.
                throw new ArgumentNullException("table", "table is null.");
            }

            // Ejecutamos la tarea de forma asíncrona.
            Task.Run(async () =>
            {
                // Insertamos la entidad
                await table.InsertAsync(instance);

            }).Wait();  // La llamada a Wait bloquea la llamada y nos da la respuesta de forma síncrona.
        }

        /// <summary>
        /// Extension method utilizado para eliminar un elemento en el servidor desde una tabla IMobileServiceSyncTable.
        /// </summary>
        /// <typeparam name="T">Una entidad serializable.</typeparam>
        /// <param name="table">Una instancia de la clase IMobileServiceSyncTable.</param>
        /// <param name="instance">Un instancia de la entidad T serializable.</param>
        public static void Delete<T>(this IMobileServiceSyncTable<T> table, T instance)
        {
            // Comprobamos que table no sea null.
            if (table == null)
            {
                throw new ArgumentNullException("table", "table is null.");
            }

            // Ejecutamos la tarea de forma asíncrona.
            Task.Run(async () =>
            {
                // Eliminamos la entidad
                await table.DeleteAsync(instance);

            }).Wait();  // La llamada a Wait bloquea la llamada y nos da la respuesta de forma síncrona.
        }

        /// <summary>
        /// Extension method utilizado para modificar un elemento en el servidor desde una tabla IMobileServiceSyncTable.
        /// </summary>
        /// <typeparam name="T">Una entidad serializable.</typeparam>
        /// <param name="table">Una instancia de la clase IMobileServiceSyncTable.</param>
        /// <param name="instance">Un instancia de la entidad T serializable.</param>
        public static void Update<T>(this IMobileServiceSyncTable<T> table, T instance)
        {
            // Comprobamos que table no sea null.
            if (table == null)
            {
                throw new ArgumentNullException("table", "table is null.");
            }

            // Ejecutamos la tarea de forma asíncrona.
            Task.Run(async () =>
            {
                // Actualizamos la entidad
                await table.UpdateAsync(instance);

            }).Wait();  // La llamada a Wait bloquea la llamada y nos da la respuesta de forma síncrona.
        }

        /// <summary>
        /// Extension method utilizado para recuperar un conjunto de elementos desde una tabla IMobileServiceSyncTable utilizando IEnumerable&lt;T&gt;.
        /// </summary>
        /// <typeparam name="T">Una entidad serializable.</typeparam>
        /// <param name="table">Una instancia de la clase IMobileServiceSyncTable.</param>
        /// <returns>Retorna un conjunto de IEnumerable&lt;T&gt;.</returns>
        public static IEnumerable<T> ToEnumerable<T>(this IMobileServiceSyncTable<T> table)
        {
            // Comprobamos que table no sea null.
            if (table == null)
            {
                throw new ArgumentNullException("table", "table is null.");
            }

            // Ejecutamos la tarea de forma asíncrona.
            return Task.Run(async () =>
            {
                // Obtenemos los resultados y los retornamos
                return await table.ToEnumerableAsync();

            }).Result;  // La llamada a Result bloquea la llamada el llamador hasta que se completa y nos da la respuesta de forma síncrona.
        }

        /// <summary>
        /// Extension method utilizado para recuperar un conjunto de elementos desde una tabla IMobileServiceSyncTable utilizando List&lt;T&gt;.
        /// </summary>
        /// <typeparam name="T">Una entidad serializable.</typeparam>
        /// <param name="table">Una instancia de la clase IMobileServiceSyncTable.</param>
        /// <returns>Retorna un conjunto de List&lt;T&gt;.</returns>
        public static List<T> ToList<T>(this IMobileServiceSyncTable<T> table)
        {
            // Comprobamos que table no sea null.
            if (table == null)
            {
                throw new ArgumentNullException("table", "table is null.");
            }

            // Ejecutamos la tarea de forma asíncrona.
            return Task.Run(async () =>
            {
                // Obtenemos los resultados y los retornamos
                return await table.ToListAsync();

            }).Result;  // La llamada a Result bloquea la llamada el llamador hasta que se completa y nos da la respuesta de forma síncrona.
        }

        /// <summary>
        /// Extension method utilizado para recuperar un conjunto de elementos desde un IMobileServiceTableQuery utilizando IEnumerable&lt;T&gt;.
        /// </summary>
        /// <typeparam name="T">Una entidad serializable.</typeparam>
        /// <param name="tableQuery">Una instancia de IMobileServiceTableQuery.</param>
        /// <returns>Retorna un conjunto de IEnumerable&lt;T&gt;.</returns>
        public static IEnumerable<T> ToEnumerable<T>(this IMobileServiceTableQuery<T> tableQuery)
        {
            // Comprobamos que table no sea null.
            if (tableQuery == null)
            {
                throw new ArgumentNullException("tableQuery", "tableQuery is null.");
            }

            // Ejecutamos la tarea de forma asíncrona.
            return Task.Run(async () =>
            {
                // Obtenemos los resultados y los retornamos
                return await tableQuery.ToEnumerableAsync();

            }).Result;  // La llamada a Result bloquea la llamada el llamador hasta que se completa y nos da la respuesta de forma síncrona.
        }

        /// <summary>
        /// Extension method utilizado para recuperar un conjunto de elementos desde un IMobileServiceTableQuery,
        /// utilizando List&lt;T&gt;.
        /// </summary>
        /// <typeparam name="T">Una entidad serializable.</typeparam>
        /// <param name="tableQuery">Una instancia de IMobileServiceTableQuery.</param>
        /// <returns>Retorna un conjunto de List&lt;T&gt;.</returns>
        public static List<T> ToList<T>(this IMobileServiceTableQuery<T> tableQuery)
        {
            // Comprobamos que table no sea null.
            if (tableQuery == null)
            {
                throw new ArgumentNullException("tableQuery", "tableQuery is null.");
            }

            // Ejecutamos la tarea de forma asíncrona.
            return Task.Run(async () =>
            {
                // Obtenemos los resultados y los retornamos
                return await tableQuery.ToListAsync();

            }).Result;  // La llamada a Result bloquea la llamada el llamador hasta que se completa y nos da la respuesta de forma síncrona.
        }

        /// <summary>
        /// Extension method utilizado para recuperar un conjunto de elementos desde un IMobileServiceTableQuery,
        /// que contienen al menos un elemento, en caso contrario retorna null.
        /// </summary>
        /// <typeparam name="T">Una entidad serializable.</typeparam>
        /// <param name="tableQuery">Una instancia de IMobileServiceTableQuery</param>
        /// <returns>Primero que contiene al menos un elemento en caso contrario retorna null.</returns>
        public static T FirstOrDefault<T>(this IMobileServiceTableQuery<T> tableQuery)
        {
            // Comprobamos que table no sea null.
            if (tableQuery == null)
            {
                throw new ArgumentNullException("tableQuery", "tableQuery is null.");
            }

            // Ejecutamos la tarea de forma asíncrona.
            return (tableQuery.Take(1)).ToEnumerable().FirstOrDefault();
        }

        /// <summary>
        /// Extension method utilizado para recuperar un conjunto de elementos parametrizados.
        /// </summary>
        /// <typeparam name="T">Una entidad serializable.</typeparam>
        /// <typeparam name="U">Una entidad serializable.</typeparam>
        /// <param name="table">Una instancia de la clase IMobileServiceSyncTable.</param>
        /// <param name="queryId">Un identificador que se utilizará para recuperar los datos del servidor.</param>
        /// <param name="query">Indica la consulta a realizar en el servidor para recuperar los datos.</param>
        /// <param name="parameters">Diccionario clave valor que contiene los parámetros de un Stored Procedure.
        /// <para>Clave: string que identifica el parámetro
        /// <para>Valor: string que contiene el valor</para></para>
        /// </param>
        /// <returns>Retorna una tarea asíncrona.</returns>
        public async static Task PullAsync<T, U>(
            this IMobileServiceSyncTable<T> table,
            string queryId,
            IMobileServiceTableQuery<U> query,
            IDictionary<string, string> parameters)
        {
            // Comprobamos que table no sea null.
            if (table == null)
            {
                throw new ArgumentNullException("table", "table is null.");
            }

            // Comprobamos que queryId no sea string vacío o null
            if (string.IsNullOrWhiteSpace(queryId))
            {
                throw new ArgumentException("queryId is null or empty.", "queryId");
            }

            // Comprobamos que query no sea null.
            if (query == null)
            {
                throw new ArgumentNullException("query", "query is null.");
            }

            // Comprobamos que parameters no sea null.
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters", "parameters is null.");
            }

            // Asignamos los parámetros a la query.
            query.WithParameters(parameters);

            // Ejecutamos la consulta en el servidor.
            await table.PullAsync(queryId, query);
        }
    }
}
