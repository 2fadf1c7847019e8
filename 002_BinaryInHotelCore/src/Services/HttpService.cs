namespace Binary.InHotel.Core.Services
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;

    /// <summary>
    /// Proporciona funcionalidad para acceder al protocolo HTTP.
    /// </summary>
    public class HttpService : IHttpService
    {
        /// <summary>
        /// Devuelve un string leído desde la URI indicada.
        /// </summary>
        /// <param name="requestUri">URI a solicitar.</param>
        /// <returns>String devuelto.</returns>
        public string GetResponseString(Uri requestUri)
        {
            // The named argument selects the overload that takes headers, so this call does not
            // resolve back to itself.
            return GetResponseString(requestUri, headers: null);
        }

        /// <summary>
        /// Devuelve un string leído desde la URI indicada.
        /// </summary>
        /// <param name="requestUri">URI a solicitar.</param>
        /// <param name="headers">Cabeceras a añadir en la solicitud.</param>
        /// <returns>String devuelto.</returns>
        public string GetResponseString(Uri requestUri, IEnumerable<KeyValuePair<string, string>> headers)
        {
            // A new HttpClient is created and disposed for each request, so headers added below
            // apply only to this call.
            using (var httpClient = new HttpClient())
            {
                // Añade las cabeceras indicadas, si las hay.
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        // DefaultRequestHeaders.Add validates names and throws for content headers
                        // such as Content-Type, which belong on HttpContent instead.
                        httpClient.DefaultRequestHeaders.Add(header.Key, header.Value);
                    }
                }

                // Espera ya que estamos en un thread esclavo.
                Task<HttpResponseMessage> taskResponse = httpClient.GetAsync(requestUri);
                // Blocking on Result wraps failures in AggregateException;
                // HandleAggregateException unwraps timeouts and cancellations into
                // TimeoutException.
                using (HttpResponseMessage response = HandleAggregateException(() => taskResponse.Result))
                {
                    HandleResponseException(response);

                    return response.Content.ReadAsStringAsync().Result;
                }
            }
        }

        /// <summary>
        /// POST de información.
        /// </summary>
        /// <param name="requestUri">URI a solicitar.</param>
        /// <param name="content">Información a enviar.</param>
        /// <param name="contentType">Tipo de información que se envía.</param>
        /// <param name="headers">Cabeceras a añadir en la solicitud.</param>
        /// <returns>Contenido devuelto por la petición.</returns>
        public string PostResponseString(Uri requestUri, string content, string contentType, IEnumerable<KeyValuePair<string, string>> headers = default(IEnumerable<KeyValuePair<string, string>>))
        {
            using (var httpClient = new HttpClient())
            {
                // Without a contentType, StringContent defaults to text/plain with UTF-8.
                var stringContent = string.IsNullOrWhiteSpace(contentType) ? new StringContent(content) : new StringContent(content, System.Text.Encoding.UTF8, contentType);
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        // Request headers, such as Authorization, go on the request. The request
                        // refuses content headers, which go on the content: an existing one such
                        // as Content-Type is removed first so the caller's value replaces it
                        // instead of adding a second value.
                        if (httpClient.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value))
                        {
                            continue;
                        }

                        if (stringContent.Headers.Contains(header.Key))
                        {
                            stringContent.Headers.Remove(header.Key);
                        }

                        stringContent.Headers.Add(header.Key, header.Value);
                    }
                }

                // Espera ya que estamos en un thread esclavo.
                Task<HttpResponseMessage> taskResponse = httpClient.PostAsync(requestUri, stringContent);
                using (HttpResponseMessage response = HandleAggregateException(() => taskResponse.Result))
                {
                    HandleResponseException(response);

                    return response.Content.ReadAsStringAsync().Result;
                }
            }
        }

        /// <summary>
        /// Controla la excepción según el tipo de respuesta.
        /// </summary>
        /// <param name="response">Respuesta HTTP.</param>
        private static void HandleResponseException(HttpResponseMessage response)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response", "response is null.");
            }

            // Resource not found.
            if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                // A 404 is detected before the body is read, so this path never includes the
                // server's error text.
                throw new ResourceNotFoundException("Recurso no encontrado.");
            }

            string msgerror = string.Empty;
            if (!response.IsSuccessStatusCode)
            {
                // The error body is read before EnsureSuccessStatusCode throws, so it can become
                // the exception message.
                msgerror = response.Content.ReadAsStringAsync().Result;
            }

            try
            {
                response.EnsureSuccessStatusCode();
            }
            #pragma warning disable CC0004 // Dispose local.
            catch (HttpRequestException ex)
            #pragma warning restore CC0004 // Dispose local.
            {
                if (!string.IsNullOrEmpty(msgerror))
                {
                    throw new HttpRequestException(msgerror, ex);
                }

                // Unreachable in practice, because 404 already threw above.
                if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
                {
                    throw new ResourceNotFoundException("Recurso no encontrado.", ex);
                }

                // For a non-success status with an empty body, the original HttpRequestException
                // is rethrown with its stack trace preserved.
                throw;
            }
        }

        /// <summary>
        /// Asegura el lanzamiento de la excepción correcta en lugar de la <see cref="AggregateException"/>.
        /// </summary>
        /// <typeparam name="TResult">Tipo de dato a devolver.</typeparam>
        /// <param name="function">Función a ejecutar.</param>
        /// <returns>
        /// El valor devuelto por la función.
        /// </returns>
        private static TResult HandleAggregateException<TResult>(Func<TResult> function)
        {
            if (function == null)
            {
                throw new ArgumentNullException("function", "function is null.");
            }

            try
            {
                return function();
            }
            catch (AggregateException ex)
            {
                Exception innerException = ex.InnerException;
                // Only the first inner exception is inspected. Re-throwing it resets its stack
                // trace.
                if (innerException is TimeoutException)
                {
                    throw innerException;
                }

                var innerTaskCancelled = innerException as TaskCanceledException;
                if (innerTaskCancelled != null)
                {
                    // HttpClient reports its own timeout as TaskCanceledException, so that case is
                    // mapped to TimeoutException for callers.
                    throw new TimeoutException("Se ha sobrepasado el tiempo de espera.", innerTaskCancelled);
                }

                // Any other inner failure, such as a network error, propagates still wrapped in
                // AggregateException.
                throw;
            }
        }

    }
}
