/*
 * Shows one week of the agenda as seven day cells, Monday to Sunday, above an expandable list of
 * the selected day's events. SemanaMarquesinaConfiguar fills the fechaDia, diaNumero and MesDia
 * arrays from any date in a week. SemanaConfigurarDiasEstilos draws the seven cells from those
 * arrays, highlights one cell and loads that cell's events through AgendaCargarEventosDia. The
 * arrow buttons move fechaSelecciona by seven days and redraw, and a tap on a day restyles the
 * cells and reloads events for the date kept in that cell's Tag. When the agenda is opened from
 * Home with an event index, IniciarEnDiaEvento draws the event's week, selects its day and expands
 * that event.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Diseño;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Binary.InHotel.Core.Entidades.Localized;
using DataBaseAgenda = Binary.InHotel.UI.Droid.Clases.Datos.DataBase.Agenda;
using Binary.InHotel.UI.Droid.Adapters;
using Binary.InHotel.UI.Droid.Clases.Datos;

namespace Binary.InHotel.UI.Droid.Fragments
{
	public class Agenda : Android.Support.V4.App.Fragment
	{
		#region Variables Globales
		Android.App.Activity context;
		Android.Support.V4.App.FragmentManager supportFragmentManager;

		//detecta la posicion del swipe
		public float downX, upX;
		DateTime fechaSelecciona = DateTime.Today;
		/// <summary>
		/// Holds the Monday of the last drawn week, set by SemanaConfigurarDiasEstilos; until the
		/// first draw it is today, and IniciarEnDiaEvento reads it either way.
		/// </summary>
		DateTime inicioSemana = DateTime.Today;
		/// <summary>
		/// Fixed when the instance is created, so a retained fragment kept past midnight still
		/// marks the earlier day as today.
		/// </summary>
		DateTime hoy = DateTime.Today;
		int semanaAño;
		string idDiaActual = "";
		Clases.Tipos.IncioOrigen inicioOrigen;
		Android.Views.View view;
		/// <summary>
		/// Parallel arrays indexed 0 for Monday through 6 for Sunday: the date, its day number and
		/// its month abbreviation for each cell of the drawn week.
		/// </summary>
		DateTime[] fechaDia = new DateTime[] { DateTime.Today, DateTime.Today, DateTime.Today, DateTime.Today, DateTime.Today, DateTime.Today, DateTime.Today };
		int[] diaNumero = new int[] { 1, 2, 3, 4, 5, 6, 7 };
		string[] MesDia = new string[] { "", "", "", "", "", "", "", "" };
		const int diasSemana = 7;
		/// <summary>
		/// Group index of the event to expand; -1 means none, and only a value of 0 or more from
		/// Home makes the view start at IniciarEnDiaEvento.
		/// </summary>
		int eventoPos = -1;
		RelativeLayout agendaSemana;
		TextView txtSemanaLunes;
		TextView txtSemanaMartes;
		TextView txtSemanaMiercoles;
		TextView txtSemanaJueves;
		TextView txtSemanaViernes;
		TextView txtSemanaSabado;
		TextView txtSemanaDomingo;
		TextView txtSemanaMesLunes;
		TextView txtSemanaMesMartes;
		TextView txtSemanaMesMiercoles;
		TextView txtSemanaMesJueves;
		TextView txtSemanaMesViernes;
		TextView txtSemanaMesSabado;
		TextView txtSemanaMesDomingo;
		ImageButton ibtnLeft;
		ImageButton ibtnRight;
		ExpandableListView elstAgendaEventos;
		TextView txtAgendaNoHayEventos;
		List<Evento> eventos;
		#endregion

		#region Contructores
		/// <summary>
		/// Stores the date to open on and where the agenda was opened from; eventoPos stays -1, so
		/// no event is expanded.
		/// </summary>
		public Agenda(Android.Support.V4.App.FragmentManager frg, DateTime dt, Clases.Tipos.IncioOrigen origen)
		{
			// The instance survives configuration changes, so the fields keep the selected week.
			RetainInstance = true;
			supportFragmentManager = frg;
			fechaSelecciona = dt;
			semanaAño = Fechas.SemanaDelAño(hoy);
			inicioOrigen = origen;
		}

		/// <summary>
		/// Same as the other constructor, plus the group index of the event to expand when the
		/// agenda is opened from Home.
		/// </summary>
		public Agenda(Android.Support.V4.App.FragmentManager frg, DateTime dt, Clases.Tipos.IncioOrigen origen, int evePos)
		{
			RetainInstance = true;
			supportFragmentManager = frg;
			fechaSelecciona = dt;
			semanaAño = Fechas.SemanaDelAño(hoy);
			inicioOrigen = origen;
			eventoPos = evePos;
		}
		#endregion

		#region Eventos Android
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			HasOptionsMenu = true;
			base.OnCreateView(inflater, container, savedInstanceState);

			// Because RetainInstance is set, the fragment object survives recreation. The inflated
			// view is reused while the same activity shows it, so the handlers are never attached
			// twice; a new activity gets a new view and fragment manager, not the destroyed ones.
			supportFragmentManager = FragmentManager;
			if (view != null && context == Activity)
				return view;

			view = inflater.Inflate(Resource.Layout.Agenda, null);
			context = view.Context as Activity;

			ibtnLeft = view.FindViewById<ImageButton>(Resource.Id.ibtnAgendaAtras);
			ibtnLeft.Click += ibtnLeft_Click;

			ibtnRight = view.FindViewById<ImageButton>(Resource.Id.ibtnAgendaAdelante);
			ibtnRight.Click += ibtnRight_Click;

			// Month and day, each zero-padded to two digits, so the 5th of March gives "0305".
			idDiaActual = fechaSelecciona.Month.ToString().PadLeft(2, '0') + fechaSelecciona.Day.ToString().PadLeft(2, '0');

			agendaSemana = view.FindViewById<RelativeLayout>(Resource.Id.relLayAgendaSemana);
			elstAgendaEventos = view.FindViewById<ExpandableListView>(Resource.Id.elstAgendaLista);
			elstAgendaEventos.Focusable = false;

			txtSemanaLunes = view.FindViewById<TextView>(Resource.Id.txtSemanaLunes);
			txtSemanaLunes.Click += txtSemanaDia_Click;
			txtSemanaMesLunes = view.FindViewById<TextView>(Resource.Id.txtSemanaMesLunes);

			txtSemanaMartes = view.FindViewById<TextView>(Resource.Id.txtSemanaMartes);
			txtSemanaMartes.Click += txtSemanaDia_Click;
			txtSemanaMesMartes = view.FindViewById<TextView>(Resource.Id.txtSemanaMesMartes);

			txtSemanaMiercoles = view.FindViewById<TextView>(Resource.Id.txtSemanaMiercoles);
			txtSemanaMiercoles.Click += txtSemanaDia_Click;
			txtSemanaMesMiercoles = view.FindViewById<TextView>(Resource.Id.txtSemanaMesMiercoles);

			txtSemanaJueves = view.FindViewById<TextView>(Resource.Id.txtSemanaJueves);
			txtSemanaJueves.Click += txtSemanaDia_Click;
			txtSemanaMesJueves = view.FindViewById<TextView>(Resource.Id.txtSemanaMesJueves);

			txtSemanaViernes = view.FindViewById<TextView>(Resource.Id.txtSemanaViernes);
			txtSemanaViernes.Click += txtSemanaDia_Click;
			txtSemanaMesViernes = view.FindViewById<TextView>(Resource.Id.txtSemanaMesViernes);

			txtSemanaSabado = view.FindViewById<TextView>(Resource.Id.txtSemanaSabado);
			txtSemanaSabado.Click += txtSemanaDia_Click;
			txtSemanaMesSabado = view.FindViewById<TextView>(Resource.Id.txtSemanaMesSabado);

			txtSemanaDomingo = view.FindViewById<TextView>(Resource.Id.txtSemanaDomingo);
			txtSemanaDomingo.Click += txtSemanaDia_Click;
			txtSemanaMesDomingo = view.FindViewById<TextView>(Resource.Id.txtSemanaMesDomingo);

			txtAgendaNoHayEventos = view.FindViewById<TextView>(Resource.Id.txtAgendaNoHayEventos);
			// Hidden until AgendaCargarEventosDia decides whether the chosen day has events.
			txtAgendaNoHayEventos.Visibility = ViewStates.Gone;

			// When the agenda is opened from Home's next event with an event index, it jumps to that
			// event's day and expands that event. Otherwise it shows the week of fechaSelecciona.
			if (inicioOrigen == Clases.Tipos.IncioOrigen.Home && eventoPos >= 0)
			{
				IniciarEnDiaEvento();
			}
			else
			{
				SemanaMarquesinaConfiguar(fechaSelecciona);
			}

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();
		}

		public override void OnDestroy()
		{
			// Only an agenda opened from the top menu clears the "agendaHome" entry from the back
			// stack when it is destroyed.
			if (inicioOrigen == Clases.Tipos.IncioOrigen.MenuSuperior)
			{
				BackStack.LimpiarFragment(supportFragmentManager, "agendaHome", true);
			}

			base.OnDestroy();
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			MenuSuperior.Crear(menu, inflater, Clases.Tipos.Secciones.Agenda);
		}
		#endregion

		#region Eventos 
		void ibtnLeft_Click(object sender, EventArgs e)
		{
			// Moves back seven days from fechaSelecciona, which AgendaMoverSemana then replaces
			// with the new date, so repeated taps keep stepping one week at a time.
			AgendaMoverSemana(Clases.Tipos.SwipeDirection.IzquierdaDerecha, fechaSelecciona);
		}

		void ibtnRight_Click(object sender, EventArgs e)
		{
			AgendaMoverSemana(Clases.Tipos.SwipeDirection.DerechaIzquierda, fechaSelecciona);
		}

		/// <summary>
		/// Evento Click de los dias de la semana
		/// </summary>
		void txtSemanaDia_Click(object sender, EventArgs e)
		{
			// The tapped cell is highlighted and its Tag, written by SemanaConfigurarDiasEstilos,
			// is parsed back into the date whose events are loaded; fechaSelecciona is left
			// unchanged.
			var txtSemanaDia = (TextView)sender;

			SemanaConfigurarDiasEstilos(txtSemanaDia);

			DateTime dt = DateTime.Parse(txtSemanaDia.Tag.ToString());
			AgendaCargarEventosDia(dt);
		}
		#endregion

		#region Funciones

		/// <summary>
		/// Configura la semana que contiene la fecha
		/// </summary>
		void SemanaMarquesinaConfiguar(DateTime fecha)
		{
			// i is the offset from fecha back to Monday and d is fecha's index in the week, so a
			// Wednesday gives i = -2 and d = 2.
			TextView txtView = txtSemanaLunes;

			int i = 0;
			int d = 0;
			switch (fecha.DayOfWeek)
			{
				case DayOfWeek.Monday: i = 0; d = 0; txtView = txtSemanaLunes; break;
				case DayOfWeek.Tuesday: i = -1; d = 1; txtView = txtSemanaMartes; break;
				case DayOfWeek.Wednesday: i = -2; d = 2; txtView = txtSemanaMiercoles; break;
				case DayOfWeek.Thursday: i = -3; d = 3; txtView = txtSemanaJueves; break;
				case DayOfWeek.Friday: i = -4; d = 4; txtView = txtSemanaViernes; break;
				case DayOfWeek.Saturday: i = -5; d = 5; txtView = txtSemanaSabado; break;
				case DayOfWeek.Sunday: i = -6; d = 6; txtView = txtSemanaDomingo; break;
			}

			// Each pass uses fecha plus i and then adds one to i, so for a Wednesday the 10th the
			// cells get the 8th through the 14th; at j == d, i is 0, so that branch writes fecha
			// itself.
			for (int j = 0; j < diaNumero.Length; j++)
			{
				if (j == d)
				{
					// The highlighted cell is fecha's own day only when fecha is today; any other
					// date highlights Monday.
					if (!SemanaDiaActual(fecha))
						txtView = txtSemanaLunes;

					diaNumero[j] = fecha.Day;
					MesDia[j] = fecha.ToString("MMM");
					fechaDia[j] = fecha;
				}
				else
				{
					DateTime tmp = fecha.AddDays(i);
					diaNumero[j] = tmp.Day;
					MesDia[j] = tmp.ToString("MMM");
					fechaDia[j] = tmp;
				}
				i++;
			}

			// Draws every cell and loads the events of the highlighted day.
			SemanaConfigurarDiasEstilos(txtView);
		}

		/// <summary>
		/// Coloca estiolos a los dias
		/// </summary>
		void SemanaConfigurarDiasEstilos(TextView txtView)
		{
			// Other days are drawn grey and today black.
			Color txtSemanaDiaColor = Color.Rgb(187, 187, 187);
			Color txtSemanaDiaColorHoy = Color.Rgb(0, 0, 0);

			// Each of the seven blocks below does the same for one cell: zero-padded day number,
			// upper-cased month, unselected background, the date string in Tag for later parsing,
			// grey or black text, and bold when the database reports events that day.
			txtSemanaLunes.Text = diaNumero[0].ToString().PadLeft(2, '0');
			txtSemanaMesLunes.Text = MesDia[0].ToUpper();
			txtSemanaLunes.SetBackgroundResource(Resource.Drawable.agenda_semana_NoSeleccion_style);
			txtSemanaLunes.Tag = fechaDia[0].ToString();
			txtSemanaLunes.SetTextColor(txtSemanaDiaColor);
			// Keeps the drawn week's Monday for IniciarEnDiaEvento.
			inicioSemana = fechaDia[0];
			if (fechaDia[0].ToShortDateString() == hoy.ToShortDateString())
				txtSemanaLunes.SetTextColor(txtSemanaDiaColorHoy);
			// One database count per cell, so each redraw queries seven times.
			if (DataBaseAgenda.EventosDia(context, fechaDia[0]) > 0)
				txtSemanaLunes.SetTypeface(null, TypefaceStyle.Bold);
			else
				txtSemanaLunes.SetTypeface(null, TypefaceStyle.Normal);

			txtSemanaMartes.Text = diaNumero[1].ToString().PadLeft(2, '0');
			txtSemanaMesMartes.Text = MesDia[1].ToUpper();
			txtSemanaMartes.SetBackgroundResource(Resource.Drawable.agenda_semana_NoSeleccion_style);
			txtSemanaMartes.Tag = fechaDia[1].ToString();
			txtSemanaMartes.SetTextColor(txtSemanaDiaColor);
			if (fechaDia[1].ToShortDateString() == hoy.ToShortDateString())
				txtSemanaMartes.SetTextColor(txtSemanaDiaColorHoy);
			if (DataBaseAgenda.EventosDia(context, fechaDia[1]) > 0)
				txtSemanaMartes.SetTypeface(null, TypefaceStyle.Bold);
			else
				txtSemanaMartes.SetTypeface(null, TypefaceStyle.Normal);

			txtSemanaMiercoles.Text = diaNumero[2].ToString().PadLeft(2, '0');
			txtSemanaMesMiercoles.Text = MesDia[2].ToUpper();
			txtSemanaMiercoles.SetBackgroundResource(Resource.Drawable.agenda_semana_NoSeleccion_style);
			txtSemanaMiercoles.Tag = fechaDia[2].ToString();
			txtSemanaMiercoles.SetTextColor(txtSemanaDiaColor);
			if (fechaDia[2].ToShortDateString() == hoy.ToShortDateString())
				txtSemanaMiercoles.SetTextColor(txtSemanaDiaColorHoy);
			if (DataBaseAgenda.EventosDia(context, fechaDia[2]) > 0)
				txtSemanaMiercoles.SetTypeface(null, TypefaceStyle.Bold);
			else
				txtSemanaMiercoles.SetTypeface(null, TypefaceStyle.Normal);

			txtSemanaJueves.Text = diaNumero[3].ToString().PadLeft(2, '0');
			txtSemanaMesJueves.Text = MesDia[3].ToUpper();
			txtSemanaJueves.SetBackgroundResource(Resource.Drawable.agenda_semana_NoSeleccion_style);
			txtSemanaJueves.Tag = fechaDia[3].ToString();
			txtSemanaJueves.SetTextColor(txtSemanaDiaColor);
			if (fechaDia[3].ToShortDateString() == hoy.ToShortDateString())
				txtSemanaJueves.SetTextColor(txtSemanaDiaColorHoy);
			if (DataBaseAgenda.EventosDia(context, fechaDia[3]) > 0)
				txtSemanaJueves.SetTypeface(null, TypefaceStyle.Bold);
			else
				txtSemanaJueves.SetTypeface(null, TypefaceStyle.Normal);

			txtSemanaViernes.Text = diaNumero[4].ToString().PadLeft(2, '0');
			txtSemanaMesViernes.Text = MesDia[4].ToUpper();
			txtSemanaViernes.SetBackgroundResource(Resource.Drawable.agenda_semana_NoSeleccion_style);
			txtSemanaViernes.Tag = fechaDia[4].ToString();
			txtSemanaViernes.SetTextColor(txtSemanaDiaColor);
			if (fechaDia[4].ToShortDateString() == hoy.ToShortDateString())
				txtSemanaViernes.SetTextColor(txtSemanaDiaColorHoy);
			if (DataBaseAgenda.EventosDia(context, fechaDia[4]) > 0)
				txtSemanaViernes.SetTypeface(null, TypefaceStyle.Bold);
			else
				txtSemanaViernes.SetTypeface(null, TypefaceStyle.Normal);

			txtSemanaSabado.Text = diaNumero[5].ToString().PadLeft(2, '0');
			txtSemanaMesSabado.Text = MesDia[5].ToUpper();
			txtSemanaSabado.SetBackgroundResource(Resource.Drawable.agenda_semana_NoSeleccion_style);
			txtSemanaSabado.Tag = fechaDia[5].ToString();
			txtSemanaSabado.SetTextColor(txtSemanaDiaColor);
			if (fechaDia[5].ToShortDateString() == hoy.ToShortDateString())
				txtSemanaSabado.SetTextColor(txtSemanaDiaColorHoy);
			if (DataBaseAgenda.EventosDia(context, fechaDia[5]) > 0)
				txtSemanaSabado.SetTypeface(null, TypefaceStyle.Bold);
			else
				txtSemanaSabado.SetTypeface(null, TypefaceStyle.Normal);

			txtSemanaDomingo.Text = diaNumero[6].ToString().PadLeft(2, '0');
			txtSemanaMesDomingo.Text = MesDia[6].ToUpper();
			txtSemanaDomingo.SetBackgroundResource(Resource.Drawable.agenda_semana_NoSeleccion_style);
			txtSemanaDomingo.Tag = fechaDia[6].ToString();
			txtSemanaDomingo.SetTextColor(txtSemanaDiaColor);
			if (fechaDia[6].ToShortDateString() == hoy.ToShortDateString())
				txtSemanaDomingo.SetTextColor(txtSemanaDiaColorHoy);
			if (DataBaseAgenda.EventosDia(context, fechaDia[6]) > 0)
				txtSemanaDomingo.SetTypeface(null, TypefaceStyle.Bold);
			else
				txtSemanaDomingo.SetTypeface(null, TypefaceStyle.Normal);

			// Every cell was just reset to the unselected background, so only this one ends
			// highlighted, and its Tag date decides which events load.
			txtView.SetBackgroundResource(Resource.Drawable.agenda_semana_Seleccion_style);
			DateTime dt = DateTime.Parse(txtView.Tag.ToString());
			AgendaCargarEventosDia(dt);
		}

		/// <summary>
		/// Saber si el dia seleccionado es el de hoy
		/// </summary>
		bool SemanaDiaActual(DateTime dt)
		{
			// Compares short date strings, so the time of day is ignored.
			string fechaHoy = hoy.ToShortDateString();
			string fechadt = dt.ToShortDateString();

			return fechaHoy == fechadt;
		}

		void AgendaMoverSemana(Clases.Tipos.SwipeDirection swipe, DateTime dt)
		{
			// The default step is a full week.
			AgendaMoverSemana(swipe, dt, diasSemana);
		}

		void AgendaMoverSemana(Clases.Tipos.SwipeDirection swipe, DateTime dt, int dias)
		{
			DateTime date = dt;
			// A right-to-left swipe moves forward and left-to-right moves back; any other
			// direction, such as NoMover, keeps dt and only redraws its week.
			switch (swipe)
			{
				case Clases.Tipos.SwipeDirection.DerechaIzquierda: { date = date.AddDays(dias); } break;
				case Clases.Tipos.SwipeDirection.IzquierdaDerecha: { date = date.AddDays(-1 * dias); } break;
			}

			SemanaMarquesinaConfiguar(date);

			fechaSelecciona = date;
		}

		/// <summary>
		/// Carga los eventos del dia
		/// </summary>
		void AgendaCargarEventosDia(DateTime dt)
		{
			try
			{
				// The list is cleared and the empty message shown first, so an empty result or an
				// exception leaves the list empty with the message visible.
				elstAgendaEventos.SetAdapter(null);
				txtAgendaNoHayEventos.Visibility = ViewStates.Visible;
				// Kept in a field so that IniciarEnDiaEvento can check the event index against
				// this day's count.
				eventos = DataBaseAgenda.EventosCargar(context, dt);

				if (eventos != null && eventos.Count > 0)
				{
					var agendaAdapter = new AgendaAdapter(context, eventos);
					txtAgendaNoHayEventos.Visibility = ViewStates.Gone;
					elstAgendaEventos.SetAdapter(agendaAdapter);
				}
			}
			catch (ArgumentException ex)
			{
				// The inner exception's message is shown when there is one.
				Toast.MakeText(context, (ex.InnerException ?? ex).Message, ToastLength.Short).Show();
			}
			catch (Exception ex)
			{
				Toast.MakeText(context, ex.Message, ToastLength.Short).Show();
			}
		}

		void IniciarEnDiaEvento()
		{
			// The day six after inicioSemana; on a first draw inicioSemana is still today, so this
			// is today plus six.
			DateTime ini = inicioSemana.AddDays(6);
			DateTime dt = fechaSelecciona;
			TimeSpan diferencia = dt - ini;
			// A positive dia means the target date falls after that Sunday. The week is drawn from
			// that Sunday moved forward by that many days, which is the target date.
			int dia = diferencia.Days;

			// Either branch draws the week that holds dt. With inicioSemana on Wednesday the 10th,
			// ini is the 16th; an event on the 20th gives dia = 4 and a move to the 20th, while an
			// event on the 12th gives a negative dia and the 12th's own week is drawn.
			if (dia > 0)
			{
				AgendaMoverSemana(Clases.Tipos.SwipeDirection.DerechaIzquierda, ini, dia);
			}
			else
			{
				AgendaMoverSemana(Clases.Tipos.SwipeDirection.NoMover, dt);
			}

			// Picks the cell for dt's weekday and redraws, so the event's day ends highlighted
			// with its events loaded, replacing the Monday or today cell that the redraw above
			// chose.
			TextView txtView = txtSemanaLunes;
			switch (dt.DayOfWeek)
			{
				case DayOfWeek.Monday: txtView = txtSemanaLunes; break;
				case DayOfWeek.Tuesday: txtView = txtSemanaMartes; break;
				case DayOfWeek.Wednesday: txtView = txtSemanaMiercoles; break;
				case DayOfWeek.Thursday: txtView = txtSemanaJueves; break;
				case DayOfWeek.Friday: txtView = txtSemanaViernes; break;
				case DayOfWeek.Saturday: txtView = txtSemanaSabado; break;
				case DayOfWeek.Sunday: txtView = txtSemanaDomingo; break;
			}

			SemanaConfigurarDiasEstilos(txtView);

			// eventoPos is a group index into the adapter just loaded for that day. It is expanded
			// only within the count of that day's events.
			if (eventos != null && eventoPos < eventos.Count)
				elstAgendaEventos.ExpandGroup(eventoPos);

			elstAgendaEventos.SmoothScrollToPosition(eventoPos);
		}
		#endregion
	}
}
