/*
 * Read-only localized view of a hotel. Identity, feature flags, location, theme, the logo, splash
 * and store image ids, and the image lists come from the hotel record. Active state, descriptive
 * text, contact details, and social and web links come from one language's localization. Every
 * property falls back to a default when its side is missing, so a hotel shown in a language with
 * no localization still exposes its record data with empty texts. It has no setters, and its only
 * constructor takes both parts explicitly.
 */
using System.Collections.Generic;
using Binary.InHotel.Core.Entidades;

namespace Binary.InHotel.Core.Entidades.Localized
{
	public class Hotel : LocalizedEntityBase<Binary.InHotel.Core.Entidades.Hotel, HotelLocalization>
	{
		/// <summary>
		/// Either argument may be null; the record or localization side of the view then returns
		/// defaults.
		/// </summary>
		public Hotel(Binary.InHotel.Core.Entidades.Hotel entity, HotelLocalization localization)
			: base(entity, localization)
		{
		}

		/// <summary>
		/// The name is taken from the record, not the localization, so it does not vary by
		/// language.
		/// </summary>
		public string Nombre
		{
			get
			{
				return this.GetEntityValueOrDefault(e => e.Nombre, string.Empty);
			}
		}

        public bool TieneAgenda
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.TieneAgenda, false);
            }
        }

        public bool TieneExperiencia
        {
            get
            {
                // Reads the record's TieneExperiencias field.
                return this.GetEntityValueOrDefault(e => e.TieneExperiencias, false);
            }
        }

		public string Localizacion
		{
			get
			{
				return this.GetEntityValueOrDefault(e => e.Localizacion, string.Empty);
			}
		}

		public string LocalizacionClima
		{
			get
			{
				return this.GetEntityValueOrDefault(e => e.LocalizacionClima, string.Empty);
			}
		}

		public TemaAplicacion Tema
		{
			get
			{
				// Negro is the theme returned when no hotel record is wrapped.
				return this.GetEntityValueOrDefault(e => e.Tema, TemaAplicacion.Negro);
			}
		}

		/// <summary>
		/// The logo, splash and store image properties return stored ids, not images.
		/// </summary>
		public string Logo1Id
		{
			get
			{
				return this.GetEntityValueOrDefault(e => e.Logo1Id, string.Empty);
			}
		}

		public string Logo2Id
		{
			get
			{
				return this.GetEntityValueOrDefault(e => e.Logo2Id, string.Empty);
			}
		}

		public string Logo3Id
		{
			get
			{
				return this.GetEntityValueOrDefault(e => e.Logo3Id, string.Empty);
			}
		}

		public string Splash1Id
		{
			get
			{
				return this.GetEntityValueOrDefault(e => e.Splash1Id, string.Empty);
			}
		}

		public string Splash2Id
		{
			get
			{
				return this.GetEntityValueOrDefault(e => e.Splash2Id, string.Empty);
			}
		}

        public string TiendaImagenPortadaId
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.TiendaImagenPortadaId, string.Empty);
            }
        }

		/// <summary>
		/// Active state is per language because it comes from the localization, so a hotel with no
		/// localization for the language reads as inactive.
		/// </summary>
		public bool Activo
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.Activo, false);
			}
		}
		
        public string InformacionDescripcion
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.InformacionDescripcion, string.Empty);
			}
		}

		public string InformacionHorarios
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.InformacionHorarios, string.Empty);
			}
		}

		public string InformacionContacto
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.InformacionContacto, string.Empty);
			}
		}

		/// <summary>
		/// Contact fields are localized texts, so each language can carry its own address, phone,
		/// email, hours and website.
		/// </summary>
		public string ContactoDireccion
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.ContactoDireccion, string.Empty);
			}
		}

		public string ContactoTelefono
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.ContactoTelefono, string.Empty);
			}
		}

		public string ContactoEmail
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.ContactoEmail, string.Empty);
			}
		}

		public string ContactoHorario
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.ContactoHorario, string.Empty);
			}
		}

		public string ContactoWeb
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.ContactoWeb, string.Empty);
			}
		}

		/// <summary>
		/// Social and web links are also per language and come back as empty strings when the
		/// localization is missing.
		/// </summary>
		public string UrlFacebook
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.UrlFacebook, string.Empty);
			}
		}

		public string UrlTwitter
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.UrlTwitter, string.Empty);
			}
		}

		public string UrlGooglePlus
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.UrlGooglePlus, string.Empty);
			}
		}

		public string UrlYoutube
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.UrlYoutube, string.Empty);
			}
		}

		public string UrlTripAdvisor
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.UrlTripAdvisor, string.Empty);
			}
		}

		public string UrlWeb
		{
			get
			{
				return this.GetLocalizationValueOrDefault(e => e.UrlWeb, string.Empty);
			}
		}

        public string TiendaDescripcion
        {
            get
            {
                return this.GetLocalizationValueOrDefault(e => e.TiendaDescripcion, string.Empty);
            }
        }
        
        public IList<HotelImagenInicio> InicioImagenes
        {
            get
            {
                // Without a record this returns a new empty list on every call, so items added to
                // it are not kept; with a record it returns whatever the record's property holds.
                return this.GetEntityValueOrDefault(e => e.InicioImagenes, new List<HotelImagenInicio>());
            }
        }
		
        public IList<HotelImagenInformacion> InformacionImagenes
        {
            get
            {
                // Same fallback as InicioImagenes: a fresh empty list on each call when no record
                // is wrapped.
                return this.GetEntityValueOrDefault(e => e.InformacionImagenes, new List<HotelImagenInformacion>());
            }
        }
	}
}
