/*
 * Returns HTTP response bodies as strings synchronously. GET takes optional headers, and POST
 * takes content, a content type and headers.
 */
using System;
using System.Collections.Generic;

namespace Binary.InHotel.Core.Services
{
    public interface IHttpService
    {
        string GetResponseString(Uri requestUri);
        string GetResponseString(Uri requestUri, IEnumerable<KeyValuePair<string, string>> headers);
        string PostResponseString(Uri requestUri, string content, string contentType, IEnumerable<KeyValuePair<string, string>> headers);
    }
}
