/*
 * Lists stored guest reviews and offers a form to write one, and arrow buttons switch between the
 * two panels. OnResume always returns to the list, and entering list mode reloads it from
 * DataBase.Experiencias.Cargar, so the list refreshes after each resume and each successful send.
 * Entering form mode empties the fields, sets the rating to 1 and marks blank required labels with
 * " *". ExperienciaEnviar checks name and comment, builds a HotelExperiencia and hands it to
 * DataBase.Experiencias.Enviar.
 */
using System;
using Android.Widget;
using Android.App;
using Android.OS;
using Android.Views;
using System.Collections.Generic;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Adapters;
using Binary.InHotel.UI.Droid.Clases.Diseño;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using Binary.InHotel.UI.Droid.Clases.Diseño.Tema;
using Binary.InHotel.UI.Droid.Clases.Datos;

namespace Binary.InHotel.UI.Droid.Fragments
{
	public class Experiencias : Android.Support.V4.App.Fragment
	{
		#region Propiedades y Variables
		Activity context;
		ImageButton imgButtonDown,imgButtonUp;
		LinearLayout linLayExperienciasCabecera;
		RelativeLayout relativeLayExperienciasRelacion;
		ListView  lstExperienciasRelacion;
		TextView txtExperienciasRelacionInfoTotal;
		LinearLayout linearLayExperienciasEntrada;
		RatingBar ratBarExperienciasEntrada;
		TextView txtExperienciasEntradaNombre;
		EditText edtExperienciasEntradaNombre;
		TextView txtExperienciasEntradaComentario;
		EditText edtExperienciasEntradaComentario;
		Button btnExperienciasEnviar;
		/// <summary>
		/// Last result of DataBase.Experiencias.Cargar, the same list handed to the adapter.
		/// </summary>
		List<Core.Entidades.HotelExperiencia> experiencias;
        /// <summary>
        /// Label texts as the layout first shows them. ConfigurarEtiquetasCamposObligatorios always
        /// starts from these, so " *" is added or removed and never repeated.
        /// </summary>
        string etiquetaNombreOriginal="",etiquetaTextoOriginal="";
		#endregion

		#region Procesos
		public Experiencias ()
		{
			RetainInstance = true;
		}

		#endregion

		#region Estructura

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{

			HasOptionsMenu = true;
			base.OnCreateView (inflater, container, savedInstanceState);
			
			View view = inflater.Inflate (Resource.Layout.Experiencias, null);
			context = (Activity)view.Context;
			linLayExperienciasCabecera = view.FindViewById<LinearLayout> (Resource.Id.linLayExperienciasCabecera);
			linLayExperienciasCabecera.SetBackgroundColor (Clases.Diseño.Tema.Experiencias.Elementos.BackColor ());
			
			imgButtonDown = view.FindViewById<ImageButton> (Resource.Id.imgButtonExperienciasDown);
			imgButtonUp = view.FindViewById<ImageButton>(Resource.Id.imgButtonExperienciasUp);
			
			relativeLayExperienciasRelacion=view.FindViewById<RelativeLayout>(Resource.Id.relativeLayExperienciasRelacion);
		   	txtExperienciasRelacionInfoTotal = view.FindViewById<TextView>(Resource.Id.txtExperienciasRelacionInfoTotal);
			lstExperienciasRelacion	= view.FindViewById<ListView>(Resource.Id.lstExperienciasRelacion);
			
			linearLayExperienciasEntrada = view.FindViewById<LinearLayout> (Resource.Id.linearLayExperienciasEntrada);
			linearLayExperienciasEntrada.SetBackgroundColor (Clases.Diseño.Tema.Experiencias.Elementos.BackColor ());
			ratBarExperienciasEntrada=view.FindViewById<RatingBar>(Resource.Id.ratBarExperienciasEntrada);
			txtExperienciasEntradaNombre = view.FindViewById<TextView> (Resource.Id.txtExperienciasEntradaNombre);
			edtExperienciasEntradaNombre = view.FindViewById<EditText> (Resource.Id.edtExperienciasEntradaNombre);
			txtExperienciasEntradaComentario = view.FindViewById<TextView> (Resource.Id.txtExperienciasEntradaComentario);
			edtExperienciasEntradaComentario = view.FindViewById<EditText> (Resource.Id.edtExperienciasEntradaComentario);
			btnExperienciasEnviar = view.FindViewById<Button>(Resource.Id.btnExperienciasEnviar);
			// Must be read before ConfigurarEtiquetasCamposObligatorios first runs, since that
			// method rewrites these labels.
			etiquetaNombreOriginal=txtExperienciasEntradaNombre.Text;
			etiquetaTextoOriginal=txtExperienciasEntradaComentario.Text;
			
			imgButtonDown.Click += imgButtonDown_Click;
			imgButtonUp.Click += imgButtonUp_Click;
			btnExperienciasEnviar.Click += btnExperienciasEnviar_Click;
			
			return view;
		}
		
		public override void OnResume()
		{
			base.OnResume();
			// Setting list mode on every resume means leaving and coming back discards a
			// half-written review.
			ConfigurarFormulario(FormularioExperienciasModo.RelacionExperiencias);
			if (linearLayExperienciasEntrada.Visibility==ViewStates.Visible)
			{
				ConfigurarEtiquetasCamposObligatorios();
			}	
				
			
		}
		
		public override void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{
			MenuSuperior.Crear (menu, inflater,Secciones.Experiencias);
		}
		
		void imgButtonUp_Click (object sender, EventArgs e)
		{
			ConfigurarFormulario(FormularioExperienciasModo.RelacionExperiencias);
		}		

		void imgButtonDown_Click (object sender, EventArgs e)
		{
			ConfigurarFormulario(FormularioExperienciasModo.EntradaExperiencia);
		}

		void btnExperienciasEnviar_Click (object sender, EventArgs e)
		{
			ExperienciaEnviar();
		}
		#endregion

		#region Metodos
		
		/// <summary>
		/// The arrows use Invisible, which keeps their space, while the panels use Gone. Entering
		/// form mode always empties both fields and sets the rating to 1, and entering list mode
		/// always reloads reviews.
		/// </summary>
		void ConfigurarFormulario(FormularioExperienciasModo modo)
		{
			switch (modo)
			{
				case FormularioExperienciasModo.EntradaExperiencia:
					imgButtonDown.Visibility = ViewStates.Invisible;
					imgButtonUp.Visibility = ViewStates.Visible;					
					linearLayExperienciasEntrada.Visibility = ViewStates.Visible;
					relativeLayExperienciasRelacion.Visibility = ViewStates.Gone;
					edtExperienciasEntradaNombre.Text="";
					edtExperienciasEntradaComentario.Text="";
					ratBarExperienciasEntrada.Rating = 1;
					ConfigurarEtiquetasCamposObligatorios();
				break;
				case FormularioExperienciasModo.RelacionExperiencias:
					imgButtonDown.Visibility = ViewStates.Visible;
					imgButtonUp.Visibility = ViewStates.Invisible;
					linearLayExperienciasEntrada.Visibility = ViewStates.Gone;
					relativeLayExperienciasRelacion.Visibility=ViewStates.Visible;
					ExperienciasCargar();
				break;
			}
		}
		
		void ConfigurarEtiquetasCamposObligatorios()
		{
			
			// While a field is blank after trimming, its label gets " *", so "Name" becomes "Name
			// *". It runs when form mode is entered, so the labels do not change as the guest
			// types.
			if (edtExperienciasEntradaNombre.Text.Trim().Length==0)
			{
				txtExperienciasEntradaNombre.Text=etiquetaNombreOriginal + " *";
			}
			else
			{
				txtExperienciasEntradaNombre.Text=etiquetaNombreOriginal;
			}
			
			if (edtExperienciasEntradaComentario.Text.Trim().Length==0)
			{
				txtExperienciasEntradaComentario.Text=etiquetaTextoOriginal + " *";
			}
			else
			{
				txtExperienciasEntradaComentario.Text=etiquetaTextoOriginal;
			}
		}
		
		void ExperienciasCargar()
		{
			// Clears the adapter and shows the empty-list text first. Only a non-null, non-empty
			// result hides that text and sets a new ExperienciasAdapter, so a null or empty result
			// leaves an empty list with the text.
			lstExperienciasRelacion.Adapter=null;
			txtExperienciasRelacionInfoTotal.Visibility= ViewStates.Visible;	

			experiencias = Clases.Datos.DataBase.Experiencias.Cargar();

			if (experiencias!=null)
			{
				if (experiencias.Count>0)
				{
					txtExperienciasRelacionInfoTotal.Visibility= ViewStates.Gone;
					lstExperienciasRelacion.Adapter = new ExperienciasAdapter(context, experiencias);	
				}
			}				
		}
		
		void ExperienciaEnviar()
		{
			// Name is checked before comment. The first blank one shows its toast and stops before
			// any object is built.
			if (edtExperienciasEntradaNombre.Text.Trim().Length==0)
			{
				Toast.MakeText(context,Idioma.GetResourceString(context, Resource.String.errorNoNombre), ToastLength.Short).Show();
				return;
			}			
			if (edtExperienciasEntradaComentario.Text.Trim().Length==0)
			{
				Toast.MakeText(context,Idioma.GetResourceString(context, Resource.String.errorNoComentario), ToastLength.Short).Show();	
				return;
			}

			Core.Entidades.HotelExperiencia experiencia=new Core.Entidades.HotelExperiencia();
			// The record gets a fresh id, the local current time, the hotel's id and the language
			// selected in the app settings.
			experiencia.SetNewId();
			experiencia.Fecha=DateTime.Now;
			experiencia.HotelId=Clases.Datos.DataBase.Hotel.Identificador();
			experiencia.IdiomaId=Clases.Configuracion.Idioma.IdiomaSeleccionado();
			experiencia.NombreCliente=edtExperienciasEntradaNombre.Text.Trim();
			experiencia.Comentario=edtExperienciasEntradaComentario.Text.Trim();
			// RatingBar.Rating is a float and the cast truncates, so 3.5 stars is stored as 3.
			experiencia.Calificacion=(int)ratBarExperienciasEntrada.Rating;

			
			try
			{
				// A send failure shows its message and keeps the form with the typed review, so
				// it can be sent again.
				Clases.Datos.DataBase.Experiencias.Enviar(experiencia);
			}

			catch(Exception e)
			{
				Toast.MakeText(context,e.Message,ToastLength.Short).Show();
				return;
			}

			// Reached only when Enviar did not throw. After the toast the form gives way to the
			// list, which reloads.
			Toast.MakeText(context,Idioma.GetResourceString(context, Resource.String.dialogSending),ToastLength.Long).Show();

			ConfigurarFormulario(FormularioExperienciasModo.RelacionExperiencias);
		}


		#endregion
	}
}
