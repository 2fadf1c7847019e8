/*
 * Shows the settings screen: the current interface language, which the user can change from a
 * dialog, and a sync action with the time of the last sync. CargarIdiomas fills the language label
 * and records the starting language id. Picking a different entry in the dialog applies the
 * culture, saves the choice on a background task and restarts through the AjustesCambioIdioma
 * activity. The sync handler awaits SincronizarAsync, which checks connectivity, loads data behind
 * a progress dialog and restarts the activity on success, while the sincronizando flag makes a
 * second tap return early.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Diseño;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using System.Threading.Tasks;
using Binary.InHotel.UI.Droid.Adapters;

namespace Binary.InHotel.UI.Droid.Fragments
{
	public class Ajustes : Android.Support.V4.App.Fragment
	{

        #region Variables Globales
        Android.App.Activity context;
		List<Idioma> Idiomas;
        Android.Views.View view;
        TextView txtIdiomaEtiqueta;
        TextView txtIdiomaSeleccionado;
        AlertDialog dialogSeleccionarIdioma;
        ImageView imgInHotelSincronizar;
        TextView txtInHotelSincronizar;
        LinearLayout linLayIdioma;
        /// <summary>
        /// Id of the language that was selected when the list was loaded; a new pick is saved only
        /// if it differs from this.
        /// </summary>
        string idIdiomaInicial = "es-ES";
        /// <summary>
        /// Set just before the data load is awaited and cleared when it ends, so taps made during a
        /// sync return early.
        /// </summary>
        bool sincronizando = false;
		#endregion

		#region Contructores
		public Ajustes()
		{
			RetainInstance = true;
		}
		#endregion

		#region Eventos Android
		public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			HasOptionsMenu = true;
			base.OnCreateView(inflater, container, savedInstanceState);

			view = inflater.Inflate(Resource.Layout.Ajustes, null);
			context = view.Context as Activity;

            linLayIdioma = view.FindViewById<LinearLayout>(Resource.Id.linLayAjustesInHotel);
            linLayIdioma.SetBackgroundColor(Clases.Diseño.Tema.Ajustes.Elementos.BackColor());

            txtIdiomaEtiqueta = view.FindViewById<TextView>(Resource.Id.txtAjustesInHotel);
			txtIdiomaEtiqueta.Text = Idioma.GetResourceString(context, Resource.String.Idioma).Trim() + ":";
            
            txtIdiomaSeleccionado = view.FindViewById<TextView>(Resource.Id.txtAjustesInHotelCiudad);
            txtIdiomaSeleccionado.Click += txtIdiomaSeleccionado_Click;

            txtInHotelSincronizar = view.FindViewById<TextView>(Resource.Id.txtAjustesInHotelSincronizar);
            // The label and the icon share one sync handler.
            txtInHotelSincronizar.Click += varInHotelSincronizar_Click;
            
            imgInHotelSincronizar = view.FindViewById<ImageView>(Resource.Id.imgAjustesInHotelSincronizar);
            imgInHotelSincronizar.Click += varInHotelSincronizar_Click;

            CargarIdiomas();

			return view;
		}

        public override void OnResume()
        {
            base.OnResume();
            // Refreshes the last sync time each time the fragment resumes.
            SincronizadoUltimaVez();
        }

		#endregion

		#region Eventos Controles

        void txtIdiomaSeleccionado_Click(object sender, EventArgs e)
        {
            SeleccionarIdioma();
        }

        async void varInHotelSincronizar_Click(object sender, EventArgs e)
        {
            // SincronizarAsync runs on the UI thread up to its first await and sets the flag
            // before that await, so a later tap sees it set.
            if (sincronizando)
                return;

            await SincronizarAsync();
        }

		#endregion

		#region Funciones

        void CargarIdiomas()
        {
            // Kept when the list is null or no entry is marked selected.
            var idiomaNombreInicial = "Español";

            Idiomas = Clases.Idiomas.Cargar(context);
            
            if (Idiomas != null)
            {
                // If several entries are marked selected, the last one wins.
                foreach (var idioma in Idiomas)
                {
                    if (idioma.Seleccionado)
                    {
                        idiomaNombreInicial = idioma.Nombre;
                        idIdiomaInicial = idioma.Id;
                    }
                }

                // A selected entry with a blank name falls back to the first language in the list.
                if (idiomaNombreInicial.Trim().Length == 0)
                {
                    idiomaNombreInicial = Idiomas[0].Nombre;
                    idIdiomaInicial = Idiomas[0].Id;
                }
            }

            txtIdiomaSeleccionado.Text = idiomaNombreInicial;
        }

        void SeleccionarIdioma()
        {
            // With nothing to choose from, no dialog is shown.
            if (Idiomas == null || Idiomas.Count == 0)
                return;

            using (var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService))
            using (var lstViewCabecera = inflater.Inflate(Resource.Layout.View_ListView_Info, null))
            using (var dialog = new AlertDialog.Builder(context))
            {
                dialog.SetView(lstViewCabecera);

                var txtCabecera = lstViewCabecera.FindViewById<TextView>(Resource.Id.txtInfoListaCabecera);
                txtCabecera.SetBackgroundColor(Clases.Diseño.Tema.Ajustes.Elementos.BackColor());
                txtCabecera.Text = Idioma.GetResourceString(context, Resource.String.Idioma);
                
                var lstView = lstViewCabecera.FindViewById<ListView>(Resource.Id.lstInfo);
                lstView.ChoiceMode = ChoiceMode.Single;
                lstView.Adapter = new IdiomasAdapter(context, Idiomas);
                // lstIdioma_ItemClick handles a pick and closes the dialog through
                // dialogSeleccionarIdioma, which is set below.
                lstView.ItemClick += lstIdioma_ItemClick;

                dialog.SetNegativeButton(Idioma.GetResourceString(context, Resource.String.Cancelar), Cancelar_Click);

                dialog.Create();
                // Not cancelable, so only the Cancel button or a pick closes it.
                dialog.SetCancelable(false);
                dialogSeleccionarIdioma = dialog.Show();
            }
        }

        void lstIdioma_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            txtIdiomaSeleccionado.Text = Idiomas[e.Position].Nombre;
            dialogSeleccionarIdioma.Dismiss();
            
			// The culture is switched at once on the UI thread; saving and restarting happen on
			// the background task below.
			Clases.Idiomas.CambiarCultureId(context, Idiomas[e.Position].Id);

			var msgEtiqueta = Idioma.GetResourceString(context, Resource.String.MensajeEtiqueta);
			var msg = Idioma.GetResourceString(context, Resource.String.SincronizarPuedeTardar);
			var progDialog = ProgressDialog.Show(context, msgEtiqueta, msg, true);
            progDialog.Show();

			// Errors are shown as a toast on the UI thread and the progress dialog is dismissed
			// either way; choosing the language already in use only dismisses it.
			Task.Factory.StartNew(() =>
                {
                    try
                    {
                        ActualizarIdiomaAplicacion(e.Position);
                    }
					catch (Exception ex)
					{
						context.RunOnUiThread(() => { Toast.MakeText(context, ex.Message ?? string.Empty, ToastLength.Long).Show(); });
					}
					finally
                    {
                        progDialog.Dismiss();
                    }
                }
            ).ConfigureAwait(false);

        }

		void Cancelar_Click(object sender, DialogClickEventArgs args)
		{
			// Nothing needs to happen here, we are just closing the dialog.
		}
		
        void ActualizarIdiomaAplicacion(int pos)
        {
            // Compared with the id found by CargarIdiomas, so picking the current language saves
            // nothing and does not restart.
            if (idIdiomaInicial != Idiomas[pos].Id)
            {
                Clases.Configuracion.Idioma.Guardar(Idiomas[pos].Id);
                Idioma.HaCambiado();
                RecargarActivity();
            }
        }

        void RecargarActivity()
        {
            // Starts the language-change activity and finishes this one.
            var ajustesCambioIdioma = new Intent(context, typeof(Activities.AjustesCambioIdioma));
            StartActivity(ajustesCambioIdioma);
            context.Finish();
        }
            
        async Task SincronizarAsync()
        {
            var msgAtencion = Idioma.GetResourceString(context, Resource.String.Atencion);
            var messageBox = new MessageBox();

            // With no connection a message is shown and no progress dialog is opened.
            if (!Conexion.Disponible(context))
            {
                var mensajeSinRed = Idioma.GetResourceString(context, Resource.String.lsMensajeSinConexion);
                messageBox.Show(context, mensajeSinRed, msgAtencion);
                sincronizando = false;
                return;
            }

            var msgInHotel = Idioma.GetResourceString(context, Resource.String.SincronizarInHotel);
            var msgPuedeTardar = Idioma.GetResourceString(context, Resource.String.SincronizarPuedeTardar);
            var pDialog = Android.App.ProgressDialog.Show(
                context,
                msgInHotel,
                msgPuedeTardar,
                true
            );

            try
            {
                sincronizando = true;
                await Clases.Datos.DataBase.CargarDatosAsync();
                RecargarActivity();
            }
            catch (AggregateException ex)
            {
                // Shows the inner exception's message.
                messageBox.Show(context, ex.InnerException.Message, msgAtencion);
            }
            catch (Exception ex)
            {
                messageBox.Show(context, ex.Message, msgAtencion);
            }
            finally
            {
                // These run whether or not the sync succeeds: the timestamp and languages are
                // refreshed and the flag is cleared. Only a sync that succeeds restarts the
                // activity, so a failure's message stays on screen.
                pDialog.Dismiss();
                SincronizadoUltimaVez();
                CargarIdiomas();
                sincronizando = false;
            }
        }

        void SincronizadoUltimaVez()
        {
            // The last sync time comes from the configuration service through the service locator
            // and is appended after the localized label.
            var ultimaFecha = ServiceLocatorHelper.TraerServiceLocator().ConfigurationService.HoraUltimaSincronizacion;
            txtInHotelSincronizar.Text = Idioma.GetResourceString(context, Resource.String.UltimaSincronizacion).Trim() + ": " + ultimaFecha;
        }


		#endregion
	}
}
