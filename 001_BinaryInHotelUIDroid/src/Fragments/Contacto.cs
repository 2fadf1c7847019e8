/*
 * Shows the hotel's contact details and a contact form on one screen, and two arrow buttons switch
 * between them. OnCreateView binds every view, sets localized labels, fills the details panel
 * through CargarDatos and opens in details mode, so the form starts hidden. EnviarDatos passes the
 * form to Clases.Sistema.Email.Send once all three fields are filled. A tap on the web text
 * replaces this fragment with a Social fragment for that address. The hotel email shown in the
 * details panel is also the form's recipient, so sending depends on CargarDatos having run.
 */
using System;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Binary.InHotel.Core.Database;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Clases.Diseño;
using Binary.InHotel.UI.Droid.Clases.Diseño.Tema;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using Binary.InHotel.UI.Droid.Clases.Sistema;

namespace Binary.InHotel.UI.Droid.Fragments
{
    public class Contacto : Android.Support.V4.App.Fragment
    {
        #region Propiedades y Variables
        Activity context;
		
		LinearLayout linLayCabecera;
		TextView txtEtiquetaApartadoContacto;
            TextView txtEtiquetaNombreApellidos;
            TextView txtEtiquetaEmail;
            TextView txtEtiquetaMensaje;
		LinearLayout linearLayEntradaDatos;
            ImageButton imgButtonDown;
            ImageButton imgButtonUp;
		EditText edtNombreApellidos;
		EditText edtEmail;
		EditText edtMensaje;
		Button btnEnviar;
		RelativeLayout relativeLayInfo;
		TextView txtNombreHotel;
		TextView txtDirección;
		TextView txtTelefono;
		TextView txtEmail;
		TextView txtHorario;
		TextView txtHorarioDetalle;
		TextView txtWeb;
		/// <summary>
		/// Hotel record from the last CargarDatos call that found one; when the database returns
		/// null, the previous value stays, which is null on first load.
		/// </summary>
		Core.Entidades.Localized.Hotel hotelInfo;
		#endregion

		#region Procesos
		public Contacto()
		{
			// Keeps this instance across activity recreation, so fields such as hotelInfo survive,
			// but OnCreateView still runs again and rebinds every view and handler.
			RetainInstance = true;
		}
		#endregion

		#region Estructura

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			HasOptionsMenu = true;
			base.OnCreateView(inflater, container, savedInstanceState);
			View view = inflater.Inflate(Resource.Layout.Contacto, null);
			context = (Activity)view.Context;
			
			linLayCabecera = view.FindViewById<LinearLayout>(Resource.Id.linLayCabecera);
			linLayCabecera.SetBackgroundColor(Clases.Diseño.Tema.Contacto.Elementos.BackColor());
			linearLayEntradaDatos = view.FindViewById<LinearLayout>(Resource.Id.linearLayEntradaDatos);
			linearLayEntradaDatos.SetBackgroundColor(Clases.Diseño.Tema.Contacto.Elementos.BackColor());
			txtEtiquetaApartadoContacto = view.FindViewById<TextView>(Resource.Id.txtEtiquetaApartadoContacto);
			txtEtiquetaApartadoContacto.Text = Idioma.GetResourceString(context, Resource.String.contactoCabeceraEntradadatos);
            txtEtiquetaNombreApellidos = view.FindViewById<TextView>(Resource.Id.txtEtiquetaNombreApellidos);
                                   txtEtiquetaNombreApellidos.Text=Idioma.GetResourceString(context,Resource.String.contactoEtiquetaNombreApellidos);
            txtEtiquetaEmail = view.FindViewById<TextView>(Resource.Id.txtEtiquetaEmail);
            txtEtiquetaEmail.Text = Idioma.GetResourceString(context, Resource.String.contactoEtiquetaEmail);
            txtEtiquetaMensaje = view.FindViewById<TextView>(Resource.Id.txtEtiquetaMensaje);
            txtEtiquetaMensaje.Text = Idioma.GetResourceString(context, Resource.String.contactoEtiquetaMensaje);
            imgButtonDown = view.FindViewById<ImageButton>(Resource.Id.imgButtonDown);
            imgButtonUp = view.FindViewById<ImageButton>(Resource.Id.imgButtonUp);
			edtNombreApellidos = view.FindViewById<EditText>(Resource.Id.edtNombreApellidos);
			edtEmail = view.FindViewById<EditText>(Resource.Id.edtEmail);
			edtMensaje = view.FindViewById<EditText>(Resource.Id.edtMensaje);
			btnEnviar = view.FindViewById<Button>(Resource.Id.btnEnviar);
			btnEnviar.Text=Idioma.GetResourceString(context,Resource.String.contactoEtiquetaBotonEnviar);
			relativeLayInfo = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayInfo);
			txtNombreHotel = view.FindViewById<TextView>(Resource.Id.txtNombreHotel);
			txtDirección = view.FindViewById<TextView>(Resource.Id.txtDirección);
			txtTelefono = view.FindViewById<TextView>(Resource.Id.txtTelefono);
			// CargarDatos, called further down, replaces this label with the hotel's phone, and
			// the email label set next with the hotel's email.
			txtTelefono.Text = Idioma.GetResourceString(context, Resource.String.contactoEtiquetaTelefono);
			txtEmail = view.FindViewById<TextView>(Resource.Id.txtEmail);
			txtEmail.Text = Idioma.GetResourceString(context, Resource.String.etiquetaEmail);
			txtHorario = view.FindViewById<TextView>(Resource.Id.txtHorario);
			txtHorarioDetalle = view.FindViewById<TextView>(Resource.Id.txtHorarioDetalle);
			txtWeb = view.FindViewById<TextView>(Resource.Id.txtWeb);
			txtWeb.Click += txtWeb_Click;
			txtWeb.Text = "";
			// Must run after every view is found, since it writes into the detail text views; it
			// also replaces the empty web text just set.
			CargarDatos();
			
			imgButtonDown.Click += imgButtonDown_Click;
			imgButtonUp.Click += imgButtonUp_Click;
			btnEnviar.Click += btnEnviar_Click;
			// Details mode is the starting state: the form panel is Gone and only the down arrow
			// shows.
			ConfigurarFormulario(FormularioContactoModo.InformacionDatos);
			return view;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			MenuSuperior.Crear(menu, inflater, Secciones.Contacto);
		}

		void imgButtonUp_Click (object sender, EventArgs e)
		{
			ConfigurarFormulario(FormularioContactoModo.InformacionDatos);
		}
				
		void imgButtonDown_Click (object sender, EventArgs e)
		{
			ConfigurarFormulario(FormularioContactoModo.EntradaDatos);
		}

		void btnEnviar_Click (object sender, EventArgs e)
		{
			EnviarDatos();
		}

		void txtWeb_Click (object sender, EventArgs e)
		{
			String sWeb = txtWeb.Text.Trim();
			String url = sWeb;
			String prefijoHttp = "http://";
			
			if (!sWeb.StartsWith(prefijoHttp) && !sWeb.StartsWith("https://"))
			{
				url = prefijoHttp + sWeb;
			}						
			
			Android.Support.V4.App.Fragment fragment = new Social(RedesSociales.Web, url);
			
			var transaction = FragmentManager.BeginTransaction();
			transaction.SetCustomAnimations (Resource.Animation.anim_fade_in,Android.Resource.Animation.FadeOut);
			transaction.Replace(Resource.Id.content_frame, fragment);
			// Adding to the back stack lets Back return to this contact screen.
			transaction.AddToBackStack(null);
			transaction.Commit();
		}		
		#endregion

		#region Metodos

		/// <summary>
		/// The arrows use Invisible, which keeps their space in the header, while the panels use
		/// Gone, so the hidden panel takes no room. Each mode shows one panel and one arrow.
		/// </summary>
		void ConfigurarFormulario(FormularioContactoModo modo)
		{
			
			switch (modo)
			{
				case FormularioContactoModo.EntradaDatos:
					imgButtonDown.Visibility=ViewStates.Invisible;
					linearLayEntradaDatos.Visibility = ViewStates.Visible;
					relativeLayInfo.Visibility = ViewStates.Gone;
					imgButtonUp.Visibility = ViewStates.Visible;
				break;
				case FormularioContactoModo.InformacionDatos:
					imgButtonDown.Visibility = ViewStates.Visible;
					linearLayEntradaDatos.Visibility = ViewStates.Gone;
					relativeLayInfo.Visibility = ViewStates.Visible;
					imgButtonUp.Visibility = ViewStates.Invisible;
				break;
			}
		}

		/// <summary>
		/// With message M, name N and guest address A, the body is M, a blank line, N, then A on
		/// the next line.
		/// </summary>
		void EnviarDatos()
		{
			// Checks name, guest email and message in that order, after trimming. The first blank
			// one shows its toast and stops, so at most one error appears per tap. The email is
			// checked only for being nonblank, not for its form.
			if (edtNombreApellidos.Text.Trim().Length == 0)
			{
				Toast.MakeText(context, Resource.String.contactoErrorNoContactName, ToastLength.Short).Show();
				return;
			}
			if (edtEmail.Text.Trim().Length == 0)
			{
				Toast.MakeText(context, Resource.String.contactoErrorNoContactMail, ToastLength.Short).Show();
				return;
			}
			if (edtMensaje.Text.Trim().Length==0)
			{
				Toast.MakeText(context, Resource.String.contactoErrorNoContactMessage, ToastLength.Short).Show();
				return;
			}
			// The recipient is the hotel address shown in txtEmail, not the guest's address typed
			// in edtEmail. The guest's name and address follow the message, so the hotel can reply.
			Clases.Sistema.Email.Send(context, txtEmail.Text.Trim(),Idioma.GetResourceString(context,Resource.String.contactoEmailSubject),edtMensaje.Text.Trim() + "\n\n" + edtNombreApellidos.Text.Trim() + "\n" + edtEmail.Text.Trim());
		}

		void CargarDatos()
		{
			
			// Every value starts empty and stays so when no hotel is found or a field is null, so
			// each text view below always gets a string.
			string hotelName="";
			string address = "";
			string phone = "";
			string email = "";
			string schedule = "";
			string web = "";
			
			Core.Entidades.Localized.Hotel hotel = DataBase.Hotel.InformacionHotel();
			
			if (hotel != null)
			{
				hotelInfo = hotel;
				hotelName = hotelInfo.Nombre ?? string.Empty;
				address = hotelInfo.ContactoDireccion ?? string.Empty;
				phone = hotelInfo.ContactoTelefono ?? string.Empty;
				email = hotelInfo.ContactoEmail ?? string.Empty;
				schedule = hotelInfo.ContactoHorario ?? string.Empty;
				web = hotelInfo.ContactoWeb ?? string.Empty;
			}
			
			txtNombreHotel.Text = hotelName;
            // Address, phone, email, schedule and web are treated as HTML, so tags such as line
            // breaks take effect.
            txtDirección.TextFormatted = Html.FromHtml(address);
            // Turns each "\n\n" left by the HTML conversion into "\n", so "Street\n\nCity" becomes
            // "Street\nCity". Assigning Text stores the plain string, so the address loses any
            // HTML styling.
            txtDirección.Text = txtDirección.Text.Replace("\n\n","\n");
            txtTelefono.TextFormatted = Html.FromHtml(phone);
            txtEmail.TextFormatted = Html.FromHtml(email);
			txtHorario.Text = Idioma.GetResourceString(context,Resource.String.hotelEtiquetaHorario);
			txtHorarioDetalle.TextFormatted = Html.FromHtml(schedule);
            txtWeb.TextFormatted = Html.FromHtml(web);
		}
		#endregion

	}
}
