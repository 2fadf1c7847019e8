/*
 * Static access point to the data the service locator's SynchronizationService holds. It starts
 * synchronization, then runs its queries for sections, the hotel record, agenda events,
 * experiences and sheets. Nested classes group the calls by area. Hotel accessors query the hotel
 * again on each call and turn a missing hotel or field into an empty string. The Agenda methods
 * catch failures, show them in a MessageBox on the given context, and return null, -1 or 0.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Binary.InHotel.Core;
using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.Entidades;
using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.Core.Services;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using Java.Net;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Binary.InHotel.UI.Droid.Clases.Datos
{
    public static class DataBase
    {
        public static void CargarDatos()
        {
            ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Synchronize();
        }

        /// <summary>
        /// ConfigureAwait(false) means code after this await does not return to the caller's
        /// synchronization context, so it may run off the UI thread.
        /// </summary>
        public static async Task CargarDatosAsync()
        {
            await ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.SynchronizeAsync().ConfigureAwait(false);
        }

        public static List<Seccion> CargarSecciones()
        {
            var sync = ServiceLocatorHelper.TraerServiceLocator().SynchronizationService;
            var tag = "Datos - CargarSecciones";
            Log.Warn(tag, "Queries TraerSecciones Init");
            var secciones = sync.Queries.TraerSecciones();
            Log.Warn(tag, "Queries TraerSecciones End");
            Log.Warn(tag, "TraerSecciones ToList Init");
            // ToList runs the query, so the second pair of log lines brackets the enumeration
            // separately from building the query.
            var result = secciones.ToList();
            Log.Warn(tag, "TraerSecciones ToList End");
            return result;
        }

        public static class Hotel
        {
            /// <summary>
            /// Every accessor in Hotel goes through this call. Nothing is cached here, so each
            /// accessor queries again.
            /// </summary>
            public static Binary.InHotel.Core.Entidades.Localized.Hotel InformacionHotel()
            {
                return ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Queries.TraerHotel();
            }

            public static string HotelNombre()
            {
                var nHotel = string.Empty;

                var _hotel = InformacionHotel();

                if (_hotel != null)
                    nHotel = _hotel.Nombre;

                // Returns an empty string both when there is no hotel and when Nombre is null.
                return nHotel ?? string.Empty;
            }

            /// <summary>
            /// The phone comes from the single current hotel.
            /// </summary>
            public static string HotelTelefono()
            {
                var telefono = "";

                var _hotel = InformacionHotel();

                if (_hotel != null)
                    telefono = _hotel.ContactoTelefono ?? string.Empty;

                return telefono;
            }

            public static string HotelLocalidadElTiempo()
            {
                var loc = "";

                var _hotel = InformacionHotel();

                if (_hotel != null)
                    loc = _hotel.LocalizacionClima ?? string.Empty;

                return loc;
            }

            public static string FacebookUrl()
            {
                var FBUrl = "";

                var _hotel = InformacionHotel();

                if (_hotel != null)
                    FBUrl = _hotel.UrlFacebook ?? string.Empty;

                return FBUrl;
            }

            public static string TwitterUrl()
            {
                var twitterUrl = "";

                var _hotel = InformacionHotel();

                if (_hotel != null)
                    twitterUrl = _hotel.UrlTwitter ?? string.Empty;

                return twitterUrl;
            }

            public static string TripAdvisorUrl()
            {
                var tripAdvisorUrl = "";

                var _hotel = InformacionHotel();

                if (_hotel != null)
                    tripAdvisorUrl = _hotel.UrlTripAdvisor ?? string.Empty;

                return tripAdvisorUrl;
            }

            public static string WebUrl()
            {
                var WebUrl = "";

                var _hotel = InformacionHotel();

                if (_hotel != null)
                {
                    WebUrl = (_hotel.UrlWeb ?? string.Empty).Trim();

                    if (WebUrl.Length > 0 && !WebUrl.StartsWith("http://") && !WebUrl.StartsWith("https://"))
                        WebUrl = "http://" + WebUrl;
                }


                return WebUrl;
            }

            public static string Identificador()
            {
                // Read from ConfigurationService rather than from the synced hotel record.
                return ServiceLocatorHelper.TraerServiceLocator().ConfigurationService.IdentificadorHotel;
            }

            public static string Localizacion()
            {
                var loc = "";

                var _hotel = InformacionHotel();

                if (_hotel != null)
                    loc = _hotel.Localizacion ?? string.Empty;

                return loc;
            }

            /// <summary>
            /// The flags are indexed by the RedesSociales values, so those values must fall in 0 to 3.
            /// </summary>
            public static bool[] RedesSocialesDisponibles()
            {
                // All four flags start false. A URL counts only when it is non-null and not blank
                // after trimming.
                bool[] redes = new bool[4];

                redes[(int)RedesSociales.Web] = false;
                redes[(int)RedesSociales.Twitter] = false;
                redes[(int)RedesSociales.Facebook] = false;
                redes[(int)RedesSociales.TripAdvisor] = false;

                var _hotel = InformacionHotel();

                if (_hotel.UrlWeb != null && _hotel.UrlWeb.Trim().Length > 0)
                    redes[(int)RedesSociales.Web] = true;

                if (_hotel.UrlTwitter != null && _hotel.UrlTwitter.Trim().Length > 0)
                    redes[(int)RedesSociales.Twitter] = true;

                if (_hotel.UrlFacebook != null && _hotel.UrlFacebook.Trim().Length > 0)
                    redes[(int)RedesSociales.Facebook] = true;

                if (_hotel.UrlTripAdvisor != null && _hotel.UrlTripAdvisor.Trim().Length > 0)
                    redes[(int)RedesSociales.TripAdvisor] = true;

                return redes;
            }
        }

        public static class Agenda
        {
            public static Evento EventoProximo(DateTime fecha)
            {
                return ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Queries.TraerEventoSiguiente(fecha);
            }

            public static List<Evento> EventosCargar(Context ctxt, DateTime dt)
            {
                // Stays null when the query throws. Callers get null after the error has been
                // shown.
                List<Evento> lst = null;

                try
                {
                    lst = ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Queries.TraerEventos(dt).ToList();
                }
                catch (AggregateException aggEx)
                {
                    MessageBox mess = new MessageBox();
                    mess.Show(ctxt, aggEx.InnerException.Message, Idioma.GetResourceString(ctxt, Resource.String.app_error));
                }
                catch (Exception ex)
                {
                    MessageBox mess = new MessageBox();
                    mess.Show(ctxt, (ex.InnerException ?? ex).Message, Idioma.GetResourceString(ctxt, Resource.String.app_error));
                }

                return lst;
            }

            /// <summary>
            /// Loads the events of eve's date and returns the zero-based position whose
            /// Localization.Id matches. It returns -1 when there are no events, no match or a
            /// failure. With ids [a, b, c] and eve b, the result is 1. If several match, the last
            /// one wins because the loop does not stop.
            /// </summary>
            public static int EventoPosicionDia(Context ctxt, Evento eve)
            {
                int index = -1;
                var count = 0;

                try
                {
                    List<Evento> eventos = EventosCargar(ctxt, eve.FechaHora);

                    if (eventos != null && eventos.Count > 0)
                    {
                        foreach (Evento ev in eventos)
                        {
                            if (ev.Localization.Id == eve.Localization.Id)
                            {
                                index = count;
                            }

                            count++;
                        }
                    }
                }
                catch (AggregateException aggEx)
                {
                    MessageBox mess = new MessageBox();
                    mess.Show(ctxt, aggEx.InnerException.Message, Idioma.GetResourceString(ctxt, Resource.String.app_error));
                }
                catch (Exception ex)
                {
                    MessageBox mess = new MessageBox();
                    mess.Show(ctxt, (ex.InnerException ?? ex).Message, Idioma.GetResourceString(ctxt, Resource.String.app_error));
                }

                return index;
            }

            public static int EventosDia(Context ctxt, DateTime dt)
            {
                var count = 0;

                try
                {
                    // In demo mode the date is remapped before counting. EventosCargar does not do
                    // this.
                    if (VersionAplicacion.EsModoDemo())
                        dt = Fechas.FechaDemoEventosAgenda(dt);

                    var sync = ServiceLocatorHelper.TraerServiceLocator().SynchronizationService;
                    count = sync.Queries.TraerEventos(dt).Count();
                }
                catch (AggregateException aggEx)
                {
                    MessageBox mess = new MessageBox();
                    mess.Show(ctxt, aggEx.InnerException.Message, Idioma.GetResourceString(ctxt, Resource.String.app_error));
                }
                catch (Exception ex)
                {
                    MessageBox mess = new MessageBox();
                    mess.Show(ctxt, (ex.InnerException ?? ex).Message, Idioma.GetResourceString(ctxt, Resource.String.app_error));
                }

                // Returns 0 on failure after the message is shown.
                return count;
            }

            public static bool Disponible()
            {
                var disp = false;

                var _hotel = DataBase.Hotel.InformacionHotel();

                // TieneAgenda is used as is. Without a hotel the agenda is unavailable.
                if (_hotel != null)
                    disp = _hotel.TieneAgenda;

                return disp;
            }
        }

        public static class Experiencias
        {
            public static List<Binary.InHotel.Core.Entidades.HotelExperiencia> Cargar()
            {
                return ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Queries.TraerExperiencias().ToList();
            }

            public static void Enviar(HotelExperiencia exp)
            {
                var serviceLocator = ServiceLocatorHelper.TraerServiceLocator();
                var mobileService = serviceLocator.SynchronizationService;

                // The insert runs on the thread pool and the caller blocks until it ends. Wait
                // rethrows any failure wrapped in an AggregateException.
                Task.Run(async () =>
                {
                    await mobileService.Experiencias.InsertAsync(exp);
                }).Wait();
            }

            public static bool Disponible()
            {
                var disp = false;

                var _hotel = DataBase.Hotel.InformacionHotel();

                if (_hotel != null)
                    disp = _hotel.TieneExperiencia;

                return disp;
            }
        }

        public static class Social
        {
            /// <summary>
            /// True when Facebook, Twitter or Web has a non-blank URL. TripAdvisor does not count
            /// here.
            /// </summary>
            public static bool Disponible()
            {
                var disp = false;

                var _hotel = DataBase.Hotel.InformacionHotel();

                if (_hotel != null)
                {
                    if (_hotel.UrlFacebook != null && _hotel.UrlFacebook.Trim().Length > 0)
                        disp = true;

                    if (_hotel.UrlTwitter != null && _hotel.UrlTwitter.Trim().Length > 0)
                        disp = true;

                    if (_hotel.UrlWeb != null && _hotel.UrlWeb.Trim().Length > 0)
                        disp = true;
                }

                return disp;
            }

            public static bool DisponibleFacebook()
            {
                var disp = false;

                // FacebookUrl never returns null, so Trim is safe to call. A blank URL counts as
                // unavailable.
                if (DataBase.Hotel.FacebookUrl().Trim().Length > 0)
                    disp = true;

                return disp;
            }

            public static bool DisponibleTwitter()
            {
                var disp = false;

                if (DataBase.Hotel.TwitterUrl().Trim().Length > 0)
                    disp = true;

                return disp;
            }

            public static bool DisponibleWeb()
            {
                var disp = false;

                // WebUrl is already trimmed and only gains a prefix when non-empty, so this
                // matches a non-blank UrlWeb.
                if (DataBase.Hotel.WebUrl().Trim().Length > 0)
                    disp = true;

                return disp;
            }
        }

        public static List<Ficha> ObtenerSubsecciones(Tipos.Secciones secc)
        {
            // Only the sheets of the sections of the asked category are returned.
            var categoria = ObtenerTipoCategoria(secc);

            var queries = ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Queries;
            // Collects the ids of the sections whose TipoIcono is the mapped category, then keeps
            // the sheets whose HotelSeccionId is among them. For example, with sections s1 (Hotel)
            // and s2 (Zonas), Informacion maps to Hotel and keeps only s1's sheets.
            List<string> secciones = queries.TraerSecciones().Where(s => s.TipoIcono == categoria).Select(s => s.Id).ToList();
            return queries.TraerFichas().Where(f => secciones.Contains(f.HotelSeccionId)).ToList();
        }

        public static Ficha ObtenerFicha(string id)
        {
            return ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Queries.TraerFicha(id);
        }

        /// <summary>
        /// Maps the UI section enum to the core one. Any value not listed, such as Localizacion or
        /// Ajustes, falls back to Inicio.
        /// </summary>
        public static Core.Entidades.Secciones ObtenerTipoCategoria(Tipos.Secciones secc)
        {
            var type = Core.Entidades.Secciones.Inicio;

            switch (secc)
            {
                case Tipos.Secciones.Home:
                    type = Core.Entidades.Secciones.Inicio;
                    break;
                case Tipos.Secciones.Informacion:
                    type = Core.Entidades.Secciones.Hotel;
                    break;
                case Tipos.Secciones.Habitaciones:
                    type = Core.Entidades.Secciones.Habitaciones;
                    break;
                case Tipos.Secciones.BaresRestaurantes:
                    type = Core.Entidades.Secciones.BaresRestaurantes;
                    break;
                case Tipos.Secciones.Instalaciones:
                    type = Core.Entidades.Secciones.Instalaciones;
                    break;
                case Tipos.Secciones.Servicios:
                    type = Core.Entidades.Secciones.Servicios;
                    break;
                case Tipos.Secciones.Actividades:
                    type = Core.Entidades.Secciones.Actividades;
                    break;
                // The names differ between the enums: Zona maps to Zonas and Informacion to Hotel.
                case Tipos.Secciones.Zona:
                    type = Core.Entidades.Secciones.Zonas;
                    break;
                case Tipos.Secciones.Contacto:
                    type = Core.Entidades.Secciones.Contacto;
                    break;
                default:
                    break;
            }

            return type;
        }
    }
}
