/*
 * Shows current weather and a forecast list, reusing values that the host activity's Intent
 * carries under "eltiempoestado", "eltiempotemperatura", "eltiempoicono" and "idforecast". Without
 * a connection it shows only a warning. Otherwise CargarPrevisionActual either starts a fetch or
 * shows the saved values. Its result tells CargarPrevisionSemanal whether to fetch a new forecast
 * or take the saved one from the cache service. Each forecast shown is inserted into that cache
 * and its id written back to the Intent, so a later instance on the same activity can reuse it.
 */
using System;
using Android.Widget;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content;
using Binary.InHotel.UI.Droid.Adapters;
using Android.Support.V4.App;
using Android.Graphics;
using Binary.InHotel.UI.Droid.Clases.OpenWeather;
using Binary.InHotel.Core.Services;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Tipos;


namespace Binary.InHotel.UI.Droid.Fragments
{
	public class ElTiempo : Android.Support.V4.App.Fragment   
	{
		#region Campos
		
		private Activity context;
		string estadoExtra="",temperaturaExtra="";
		int iconoExtra;
		Android.Support.V4.App.FragmentManager supportFragmentManager;
        /// <summary>
        /// Where the screen was opened from; only the MenuSuperior value changes what OnDestroy
        /// does.
        /// </summary>
        IncioOrigen inicioOrigen;
		
		readonly Controller weatherControler = new Controller ();

		readonly ControllerForeCast weatherControlerForecast=new ControllerForeCast();

	    TextView txtEstado;
			TextView txtTemperatura;
			TextView txtForecastPrevision;
			TextView txtLocalidad;
            ImageView imgElTiempoEstado;
	    ListView listViewTiempoForecast;

		#endregion
		
		#region Procesos

        /// <summary>
        /// The fragment manager kept here is the one OnDestroy later hands to
        /// BackStack.LimpiarFragment.
        /// </summary>
        public ElTiempo(Android.Support.V4.App.FragmentManager frg,IncioOrigen origen)
		
		{
			RetainInstance = true;
	        supportFragmentManager = frg;
            inicioOrigen = origen;			
		}

		#endregion

		#region Estructura

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) 
		{
			HasOptionsMenu = true;
			base.OnCreateView(inflater, container, savedInstanceState);
			View view = inflater.Inflate (Resource.Layout.ForeCast, null);
			
			context = (Activity)view.Context;
			imgElTiempoEstado= view.FindViewById<ImageView>(Resource.Id.imgElTiempoEstado);
			txtEstado = view.FindViewById<TextView> (Resource.Id.txtEstado);
			txtTemperatura = view.FindViewById<TextView> (Resource.Id.txtTemperatura);
			txtTemperatura.Text="";
			listViewTiempoForecast = view.FindViewById<ListView>(Resource.Id.listViewTiempoForecast);	
			txtForecastPrevision = view.FindViewById<TextView> (Resource.Id.txtForecastPrevision);	
			txtLocalidad = view.FindViewById<TextView>(Resource.Id.txtLocalidad);
						
			estadoExtra= context.Intent.GetStringExtra("eltiempoestado");
			if (estadoExtra==null)
			{
				estadoExtra="";
			}
			
			temperaturaExtra= context.Intent.GetStringExtra("eltiempotemperatura");
			if (temperaturaExtra==null)
			{
				temperaturaExtra="";
			}
			
			// Falls back to the menu0 drawable when the Intent has no icon.
			iconoExtra= context.Intent.GetIntExtra("eltiempoicono",Resource.Drawable.menu0);

			if (!Clases.Sistema.Conexion.Disponible(context)) 
			{
				txtTemperatura.Text="";
				txtForecastPrevision.Text="";
				txtEstado.Text=Idioma.GetResourceString(context, Resource.String.warningNoInternetConnection);
				imgElTiempoEstado.SetImageResource(Resource.Drawable.menu0);
			}
			else {
				var lanzar = CargarPrevisionActual();
				// A false result means the current weather came from the Intent or no fetch was
				// started, so the saved forecast is preferred.
				CargarPrevisionSemanal (lanzar);
			}
			txtLocalidad.Text="";
			return view;
		}

     
        
		public override void OnDestroy() 
		{
            if (inicioOrigen == IncioOrigen.MenuSuperior)
            {
                // Runs before base.OnDestroy and only for the MenuSuperior origin.
                BackStack.LimpiarFragment(supportFragmentManager, "eltiempoHome", true);
            }
			base.OnDestroy();
			 
		}
		
		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) 
		{
			Clases.Diseño.MenuSuperior.Crear (menu, inflater,Secciones.ElTiempo);
		}
	
		#endregion

		#region Metodos

		/// <summary>
		/// Returns true only when a new fetch was started, which happens when the Intent has no
		/// nonblank temperature or the weather settings say an update is due. Otherwise it shows
		/// the Intent's text, temperature and, when positive, icon. Any exception shows a message
		/// box and returns false.
		/// </summary>
		bool CargarPrevisionActual()
		{
			
			var actualizar=false;
			
			try
			{
			
				if (temperaturaExtra.Trim().Length==0 || Clases.Configuracion.ElTiempo.EsNecesarioActualizar())
				{
					actualizar=true;
					weatherControler.FetchWeather(UpdateWeather);
				}
				else
				{
					txtEstado.Text=estadoExtra;
					txtTemperatura.Text=temperaturaExtra;
					if (iconoExtra>0)
					{
						imgElTiempoEstado.SetImageResource(iconoExtra);
					}
				}
			
			} catch (Exception e)
			{
				var msg= new MessageBox();
				msg.Show(context, e.Message, Idioma.GetResourceString(context, Resource.String.toastEltiempoBusqueda));
				actualizar=false;
			}
			
			return actualizar;
		}
		
		void UpdateWeather (Weather weather)
		{
			// The screen is reset first to the no-weather text, an empty temperature and the
			// Intent's icon, so a null weather, a null Main or a blank description leaves it that
			// way.
			var estado= Idioma.GetResourceString(context, Resource.String.errorNoWeatherAvailable);
			var temperatura = "";
			var formato = Clases.Configuracion.ElTiempo.UnidadesTemperaturaFormato(Clases.Configuracion.ElTiempo.UnidadesTemperatura());
			var icono=context.Intent.GetIntExtra("eltiempoicono",Resource.Drawable.menu0);
		
			imgElTiempoEstado.SetImageResource(icono);
			txtEstado.Text=estado;
			txtTemperatura.Text=temperatura;
			
			if (weather==null)
			{
				return ;
			}
			if (weather.Main == null)
			{
				return;
			}
			
			// Only the first WeatherObjects entry is read, for both the description and the icon.
			estado = weather.WeatherObjects[0].Description;
			if (estado.Trim().Length>0)
			{
				// Only the first letter is raised, so "light rain" becomes "Light rain". The
				// temperature uses the format string for the configured units.
				estado = char.ToUpper(estado[0]) + estado.Substring(1);
				temperatura =  String.Format(formato, weather.Main.Temp);
				icono= WeatherIcon.GetIdResource(weather.WeatherObjects[0].Icon);
				imgElTiempoEstado.SetImageResource(icono);
				txtEstado.Text=estado;
				txtTemperatura.Text=temperatura;
			}
		}
		
		private void CargarPrevisionSemanal(bool actualizar)
		{
			
			try
			{
				if (weatherControlerForecast==null)
				{
					return;
				}
				// Reads the Intent directly, not temperaturaExtra. With no nonblank saved
				// temperature it shows the no-weather text and neither fetches nor reads a
				// forecast, even when a current-weather fetch was just started.
				if (context.Intent.GetStringExtra("eltiempotemperatura")==null ||
					context.Intent.GetStringExtra("eltiempotemperatura").Trim().Length==0)
				{
					txtForecastPrevision.Text= Idioma.GetResourceString(context, Resource.String.errorNoWeatherAvailable);
					return;
				}		
								
				WeatherForecast forecastGuardado = null;				
				ICacheService cacheService= ServiceLocator.GetServiceLocator().CacheService;
				var idForecastGuardado=	context.Intent.GetStringExtra("idforecast"); 
				// The cache is read only when the Intent holds an id from an earlier
				// UpdateWeatherForecast, and the stored object is cast to WeatherForecast.
				if (idForecastGuardado!=null)
				{
					forecastGuardado= (WeatherForecast)cacheService.Extraer(idForecastGuardado);
				}
				
				if (actualizar || forecastGuardado==null)
				{
					weatherControlerForecast.FecthWeather(UpdateWeatherForecast);
				}
				else
				{
					UpdateWeatherForecast(forecastGuardado);
				}
			}
			
			catch (Exception e)
			{
				Toast.MakeText(context,e.Message, ToastLength.Short).Show();	
			}
		}
		
		private void UpdateWeatherForecast(WeatherForecast weatherF)
		{
			try
			{
				// A null forecast or a null list shows the no-forecast text and skips both the
				// list and the cache.
				if (weatherF==null || weatherF.list==null)
				{
					txtForecastPrevision.Text=Idioma.GetResourceString(context, Resource.String.errorNoForecastAvailable);
					return;	
				}
			
				IListAdapter adapter = new OpenWeatherForecastAdapter(context,weatherF);
			if (adapter == null)
			{
				txtForecastPrevision.Text= Idioma.GetResourceString(context, Resource.String.errorNoForecastAvailable);
				return;
			}
			listViewTiempoForecast.Adapter = adapter;
			if (context==null)
			{
				return;
			}
			txtForecastPrevision.Text=Idioma.GetResourceString(context, Resource.String.etiquetaTiempoForeCast);
			
			
			var cacheService= ServiceLocator.GetServiceLocator().CacheService;
			// Each call inserts the forecast again, even one just taken from the cache. The
			// Intent's "idforecast" is replaced by the new id that CargarPrevisionSemanal looks up
			// next time.
			var idForecastGuardado=	cacheService.Insertar(weatherF); 				
			context.Intent.PutExtra("idforecast",idForecastGuardado);
			
			}
			
			catch (Exception e)
			{
				Toast.MakeText(context,e.Message, ToastLength.Short).Show();	
			}
		}
		
		#endregion
	}
}
