/*
 * Stores objects under string identifiers. One Insertar overload returns an identifier, while the
 * others take one. Replacement, extraction and existence checks are also provided.
 */
using System;

namespace Binary.InHotel.Core.Services
{
    public interface ICacheService
    {
        string Insertar(object objeto);
        void Insertar(object objeto, string identificador);
        void Reemplazar(object objeto, string identificador);
        object Extraer(String identificador);
        bool Existe(string identificador);
    }
}
