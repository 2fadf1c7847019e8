#pragma warning disable 1591

namespace Binary.InHotel.UI.Droid {
	
	
	/// <summary>
	///  Clase para exponer recursos aplicacion como identificadores de control, identificadores de cadena y de propiedad de clase
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::Gcm.Client.Resource.String.library_name = global::Binary.InHotel.UI.Droid.Resource.String.library_name;
		}
		
		public partial class Animation {
			
			// aapt resource value: 0x7f040000
			public const int slide_in_bottom = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int slide_in_left = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int slide_in_right = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int slide_in_top = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int slide_out_bottom = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int slide_out_left = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int slide_out_right = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int slide_out_top = 2130968583;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public partial class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int agenda_pressed = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int AgendaDia_pressed = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int AgendaDia_selected = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int agendagrupo_border = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int button_pressed = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int button_rounded = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int contacto_cursor = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int drawer_shadow_dark = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int drawer_shadow_light = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int edittext_rect_border = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int eltiempo_pressed = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int eltiempo_rounded = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int HotelPortada = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int ic_action_action_autorenew = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int ic_action_localizacion = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int ic_action_sincronizar = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int ic_action_social_public = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int ic_action_social_share = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int ic_agenda_nota = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int ic_agenda_reloj = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int ic_button_down = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int ic_button_up = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int ic_drawer_dark = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int ic_drawer_light = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int ic_eltiempo_error = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int ic_eltiempo_obteniendo = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int ic_group_blank = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int ic_group_down = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int ic_group_down_white = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int ic_group_right = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int ic_group_up = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int ic_group_up_white = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int ic_image_left = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int ic_image_right = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int ic_launcher = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int ic_menu_actividades = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int ic_menu_agenda = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int ic_menu_aire = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int ic_menu_ajustes = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int ic_menu_amenities = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int ic_menu_banera = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int ic_menu_banocompleto = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int ic_menu_baresrest = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int ic_menu_baresrest_white = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int ic_menu_cajafuerte = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int ic_menu_calefaccion = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int ic_menu_calentadoragua = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int ic_menu_contacto = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int ic_menu_contacto_white = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int ic_menu_despertador = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int ic_menu_ducha = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int ic_menu_email = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int ic_menu_espejo = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int ic_menu_facebook = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int ic_menu_googlep = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int ic_menu_habitaciones = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int ic_menu_habitaciones_white = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int ic_menu_hidromasaje = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int ic_menu_horario = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int ic_menu_hotel = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int ic_menu_hotel_white = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int ic_menu_idiomas = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int ic_menu_inicio = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int ic_menu_instalaciones = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int ic_menu_instalaciones_white = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int ic_menu_jacuzzi = 2130837569;
			
			// aapt resource value: 0X7f020042
			public const int ic_menu_lavanderia = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int ic_menu_left = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int ic_menu_llamar = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int ic_menu_localizacion = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int ic_menu_logo = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int ic_menu_minibar = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int ic_menu_mp3 = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int ic_menu_notificacion_leida = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int ic_menu_notificaciones = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int ic_menu_notificaciones_1 = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int ic_menu_notificaciones_2 = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int ic_menu_notificaciones_3 = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int ic_menu_notificaciones_4 = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int ic_menu_notificaciones_5 = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int ic_menu_notificaciones_6 = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int ic_menu_notificaciones_7 = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int ic_menu_notificaciones_8 = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int ic_menu_notificaciones_9 = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int ic_menu_notificaciones_9p = 2130837588;
			
			// aapt resource value: 0X7f020055
			public const int ic_menu_opiniones = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int ic_menu_right = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int ic_menu_sabanas = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int ic_menu_secador = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int ic_menu_servicios = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int ic_menu_servicios_white = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int ic_menu_telefono = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int ic_menu_teycafe = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int ic_menu_tiempo = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int ic_menu_toallas = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int ic_menu_toallaspiscina = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int ic_menu_tripadvisor = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int ic_menu_tv = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int ic_menu_tvplana = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int ic_menu_twitter = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int ic_menu_ventilador = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int ic_menu_web = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int ic_menu_weblink = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int ic_menu_wifi = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int ic_menu_youtube = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int ic_menu_zona = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int ic_weather_01d_w = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int ic_weather_01n_w = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int ic_weather_02d_w = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int ic_weather_02n_w = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int ic_weather_03d_w = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int ic_weather_03n_w = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int ic_weather_04d_w = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int ic_weather_04n_w = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int ic_weather_09d_w = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int ic_weather_09n_w = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int ic_weather_10d_w = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int ic_weather_10n_w = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int ic_weather_11d_w = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int ic_weather_11n_w = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int ic_weather_13d_w = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int ic_weather_13n_w = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int ic_weather_50d_w = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int ic_weather_50n_w = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int ic_widget_soleado = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int Icon = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int imageHome = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int InHotelSplash = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int layout_rounded = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int logo = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int multiviewMagnify = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int multiviewSlider_blt_grn = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int multiviewSlider_blt_trans = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int noIcon = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int nomap = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int row_expandable_border = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int textview_pressed = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int toast_rounded = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int weather_fake = 2130837642;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f080082
			public const int LinearLayoutSeccionMapa = 2131230850;
			
			// aapt resource value: 0x7f080036
			public const int RelativeLayoutContactoInformacion = 2131230774;
			
			// aapt resource value: 0x7f08005e
			public const int RelativeLayoutExperienciasRelacion = 2131230814;
			
			// aapt resource value: 0x7f080078
			public const int RelativeLayoutNotificacionesRelacion = 2131230840;
			
			// aapt resource value: 0x7f080034
			public const int btnFormularioContactoEnviar = 2131230772;
			
			// aapt resource value: 0x7f08005c
			public const int btnFormularioDeExperienciasEnviar = 2131230812;
			
			// aapt resource value: 0x7f080086
			public const int content_frame = 2131230854;
			
			// aapt resource value: 0x7f080085
			public const int drawer_layout = 2131230853;
			
			// aapt resource value: 0x7f080031
			public const int edtFormularioContactoEmail = 2131230769;
			
			// aapt resource value: 0x7f080033
			public const int edtFormularioContactoMensaje = 2131230771;
			
			// aapt resource value: 0x7f08002f
			public const int edtFormularioContactoNombreApellidos = 2131230767;
			
			// aapt resource value: 0x7f08005b
			public const int edtFormularioDeExperienciasMensaje = 2131230811;
			
			// aapt resource value: 0x7f080059
			public const int edtFormularioDeExperienciasNombreApellidos = 2131230809;
			
			// aapt resource value: 0x7f080023
			public const int expandableListViewAgenda = 2131230755;
			
			// aapt resource value: 0x7f08004c
			public const int expandableListViewHome = 2131230796;
			
			// aapt resource value: 0x7f08007e
			public const int expandableListViewSeccion = 2131230846;
			
			// aapt resource value: 0x7f08002c
			public const int ibtnFormularioDeContactoDown = 2131230764;
			
			// aapt resource value: 0x7f080035
			public const int ibtnFormularioDeContactoUp = 2131230773;
			
			// aapt resource value: 0x7f080055
			public const int ibtnFormularioDeExperienciasDown = 2131230805;
			
			// aapt resource value: 0x7f08005d
			public const int ibtnFormularioDeExperienciasUp = 2131230813;
			
			// aapt resource value: 0x7f080063
			public const int imageGallery = 2131230819;
			
			// aapt resource value: 0x7f080065
			public const int imageViewPos1 = 2131230821;
			
			// aapt resource value: 0x7f080066
			public const int imageViewPos2 = 2131230822;
			
			// aapt resource value: 0x7f080067
			public const int imageViewPos3 = 2131230823;
			
			// aapt resource value: 0x7f080068
			public const int imageViewPos4 = 2131230824;
			
			// aapt resource value: 0x7f080069
			public const int imageViewPos5 = 2131230825;
			
			// aapt resource value: 0x7f080000
			public const int imgAcercaDe = 2131230720;
			
			// aapt resource value: 0x7f080006
			public const int imgAcercaDeCompartirApp = 2131230726;
			
			// aapt resource value: 0x7f080008
			public const int imgAcercaDeWeb = 2131230728;
			
			// aapt resource value: 0x7f08008c
			public const int imgAgendaEvento = 2131230860;
			
			// aapt resource value: 0x7f08008e
			public const int imgAgendaEventoGroupIndicator = 2131230862;
			
			// aapt resource value: 0x7f08008b
			public const int imgAgendaReloj = 2131230859;
			
			// aapt resource value: 0x7f080028
			public const int imgAjustesDeSincronizar = 2131230760;
			
			// aapt resource value: 0x7f08000b
			public const int imgBtnLeft = 2131230731;
			
			// aapt resource value: 0x7f080021
			public const int imgBtnRight = 2131230753;
			
			// aapt resource value: 0x7f08003c
			public const int imgContactoInfoEmail = 2131230780;
			
			// aapt resource value: 0x7f08003e
			public const int imgContactoInfoHorario = 2131230782;
			
			// aapt resource value: 0x7f080037
			public const int imgContactoInfoLocalizacion = 2131230775;
			
			// aapt resource value: 0x7f08003a
			public const int imgContactoInfoTelefono = 2131230778;
			
			// aapt resource value: 0x7f080041
			public const int imgContactoWeb = 2131230785;
			
			// aapt resource value: 0x7f080047
			public const int imgDialogNotificacionIconoEstado = 2131230791;
			
			// aapt resource value: 0x7f08004e
			public const int imgElTiempo = 2131230798;
			
			// aapt resource value: 0x7f080092
			public const int imgElTiempoForecast = 2131230866;
			
			// aapt resource value: 0x7f080096
			public const int imgElTiempoForecastIconoDia = 2131230870;
			
			// aapt resource value: 0x7f080098
			public const int imgElTiempoForecastIconoNoche = 2131230872;
			
			// aapt resource value: 0x7f0800a2
			public const int imgGroupIndicador = 2131230882;
			
			// aapt resource value: 0x7f0800a6
			public const int imgIconoGrupo = 2131230886;
			
			// aapt resource value: 0x7f0800a4
			public const int imgIconoItem = 2131230884;
			
			// aapt resource value: 0x7f0800ae
			public const int imgMenuLateralFacebook = 2131230894;
			
			// aapt resource value: 0x7f0800af
			public const int imgMenuLateralTripAdvisor = 2131230895;
			
			// aapt resource value: 0x7f0800ad
			public const int imgMenuLateralTwitter = 2131230893;
			
			// aapt resource value: 0x7f0800ac
			public const int imgMenuLateralWeb = 2131230892;
			
			// aapt resource value: 0x7f0800b2
			public const int imgNotificacionIconoEstado = 2131230898;
			
			// aapt resource value: 0x7f0800b5
			public const int imgToastAdvance = 2131230901;
			
			// aapt resource value: 0x7f080087
			public const int left_drawer = 2131230855;
			
			// aapt resource value: 0x7f080025
			public const int linearLayoutAjustesIdioma = 2131230757;
			
			// aapt resource value: 0x7f08002a
			public const int linearLayoutContactoCabecera = 2131230762;
			
			// aapt resource value: 0x7f08002d
			public const int linearLayoutContactoFormulario = 2131230765;
			
			// aapt resource value: 0x7f08006d
			public const int linearLayoutEltiempoIconoContainer = 2131230829;
			
			// aapt resource value: 0x7f080053
			public const int linearLayoutExperienciasCabecera = 2131230803;
			
			// aapt resource value: 0x7f080056
			public const int linearLayoutExperienciasFormulario = 2131230806;
			
			// aapt resource value: 0x7f080076
			public const int linearLayoutNotificacionesCabecera = 2131230838;
			
			// aapt resource value: 0x7f080064
			public const int linearLayoutPositon = 2131230820;
			
			// aapt resource value: 0x7f08006b
			public const int linearLayoutWidgetsBottom = 2131230827;
			
			// aapt resource value: 0x7f080052
			public const int lisElTiempoForecast = 2131230802;
			
			// aapt resource value: 0x7f08005f
			public const int listViewFormularioExperiencias = 2131230815;
			
			// aapt resource value: 0x7f080079
			public const int listViewFormularioNotificaciones = 2131230841;
			
			// aapt resource value: 0x7f080044
			public const int lstDialogoSeleccionarIdioma = 2131230788;
			
			// aapt resource value: 0x7f0800b7
			public const int menu_AgendaHoy = 2131230903;
			
			// aapt resource value: 0x7f0800b8
			public const int menu_HotelHome = 2131230904;
			
			// aapt resource value: 0x7f0800b9
			public const int menu_Localizacion = 2131230905;
			
			// aapt resource value: 0x7f0800ba
			public const int menu_Notificaciones = 2131230906;
			
			// aapt resource value: 0x7f0800bb
			public const int menu_Telefono = 2131230907;
			
			// aapt resource value: 0x7f0800bc
			public const int menu_Tiempo = 2131230908;
			
			// aapt resource value: 0x7f080073
			public const int progressBarWebView = 2131230835;
			
			// aapt resource value: 0x7f080057
			public const int ratingBarFormularioDeExperiecias = 2131230807;
			
			// aapt resource value: 0x7f08009c
			public const int ratingBarRowExperiencias = 2131230876;
			
			// aapt resource value: 0x7f0800b4
			public const int relativeLayout1 = 2131230900;
			
			// aapt resource value: 0x7f080009
			public const int relativeLayoutAgenda = 2131230729;
			
			// aapt resource value: 0x7f080088
			public const int relativeLayoutAgendaGrupo = 2131230856;
			
			// aapt resource value: 0x7f08008a
			public const int relativeLayoutAgendaGrupoEvento = 2131230858;
			
			// aapt resource value: 0x7f080089
			public const int relativeLayoutAgendaGrupoHora = 2131230857;
			
			// aapt resource value: 0x7f08008f
			public const int relativeLayoutAgendaGrupoItem = 2131230863;
			
			// aapt resource value: 0x7f08000a
			public const int relativeLayoutAgendaSemanaMarquesina = 2131230730;
			
			// aapt resource value: 0x7f080045
			public const int relativeLayoutDialogNotificaciones = 2131230789;
			
			// aapt resource value: 0x7f080062
			public const int relativeLayoutGallery = 2131230818;
			
			// aapt resource value: 0x7f0800a0
			public const int relativeLayoutGrupo = 2131230880;
			
			// aapt resource value: 0x7f0800ab
			public const int relativeLayoutGrupoSocial = 2131230891;
			
			// aapt resource value: 0x7f0800a3
			public const int relativeLayoutMenuItem = 2131230883;
			
			// aapt resource value: 0x7f0800a9
			public const int relativeLayoutMenuItemExpandable = 2131230889;
			
			// aapt resource value: 0x7f08009b
			public const int relativeLayoutRowExperiencias = 2131230875;
			
			// aapt resource value: 0x7f0800b0
			public const int relativeLayoutRowNotificaciones = 2131230896;
			
			// aapt resource value: 0x7f08004d
			public const int relativeLayoutTiempo = 2131230797;
			
			// aapt resource value: 0x7f080049
			public const int relativeLayoutTitulo = 2131230793;
			
			// aapt resource value: 0x7f080061
			public const int scrollHome = 2131230817;
			
			// aapt resource value: 0x7f08007b
			public const int scrollSeccion = 2131230843;
			
			// aapt resource value: 0x7f08007f
			public const int scrollSeccionMapa = 2131230847;
			
			// aapt resource value: 0x7f080007
			public const int txtAcercaDeCompartirApp = 2131230727;
			
			// aapt resource value: 0x7f080004
			public const int txtAcercaDeDesarrolaldoPor = 2131230724;
			
			// aapt resource value: 0x7f080002
			public const int txtAcercaDeDireccion = 2131230722;
			
			// aapt resource value: 0x7f080001
			public const int txtAcercaDeTitulo = 2131230721;
			
			// aapt resource value: 0x7f080003
			public const int txtAcercaDeVersion = 2131230723;
			
			// aapt resource value: 0x7f080005
			public const int txtAcercaDeWeb = 2131230725;
			
			// aapt resource value: 0x7f08000c
			public const int txtAgendaDia1 = 2131230732;
			
			// aapt resource value: 0x7f08000f
			public const int txtAgendaDia2 = 2131230735;
			
			// aapt resource value: 0x7f080012
			public const int txtAgendaDia3 = 2131230738;
			
			// aapt resource value: 0x7f080015
			public const int txtAgendaDia4 = 2131230741;
			
			// aapt resource value: 0x7f080018
			public const int txtAgendaDia5 = 2131230744;
			
			// aapt resource value: 0x7f08001b
			public const int txtAgendaDia6 = 2131230747;
			
			// aapt resource value: 0x7f08001e
			public const int txtAgendaDia7 = 2131230750;
			
			// aapt resource value: 0x7f080090
			public const int txtAgendaEventoDescripcion = 2131230864;
			
			// aapt resource value: 0x7f080070
			public const int txtAgendaEventoHora = 2131230832;
			
			// aapt resource value: 0x7f08008d
			public const int txtAgendaEventoLocalizacion = 2131230861;
			
			// aapt resource value: 0x7f080071
			public const int txtAgendaEventoTitulo = 2131230833;
			
			// aapt resource value: 0x7f080072
			public const int txtAgendaEventoUbicacion = 2131230834;
			
			// aapt resource value: 0x7f080022
			public const int txtAgendaIndicadorCarga = 2131230754;
			
			// aapt resource value: 0x7f08000e
			public const int txtAgendaMesDia1 = 2131230734;
			
			// aapt resource value: 0x7f080011
			public const int txtAgendaMesDia2 = 2131230737;
			
			// aapt resource value: 0x7f080014
			public const int txtAgendaMesDia3 = 2131230740;
			
			// aapt resource value: 0x7f080017
			public const int txtAgendaMesDia4 = 2131230743;
			
			// aapt resource value: 0x7f08001a
			public const int txtAgendaMesDia5 = 2131230746;
			
			// aapt resource value: 0x7f08001d
			public const int txtAgendaMesDia6 = 2131230749;
			
			// aapt resource value: 0x7f080020
			public const int txtAgendaMesDia7 = 2131230752;
			
			// aapt resource value: 0x7f08006e
			public const int txtAgendaProximoEvento = 2131230830;
			
			// aapt resource value: 0x7f08006f
			public const int txtAgendaProximoEventoFecha = 2131230831;
			
			// aapt resource value: 0x7f08000d
			public const int txtAgendaSemanaDia1 = 2131230733;
			
			// aapt resource value: 0x7f080010
			public const int txtAgendaSemanaDia2 = 2131230736;
			
			// aapt resource value: 0x7f080013
			public const int txtAgendaSemanaDia3 = 2131230739;
			
			// aapt resource value: 0x7f080016
			public const int txtAgendaSemanaDia4 = 2131230742;
			
			// aapt resource value: 0x7f080019
			public const int txtAgendaSemanaDia5 = 2131230745;
			
			// aapt resource value: 0x7f08001c
			public const int txtAgendaSemanaDia6 = 2131230748;
			
			// aapt resource value: 0x7f08001f
			public const int txtAgendaSemanaDia7 = 2131230751;
			
			// aapt resource value: 0x7f080029
			public const int txtAjustesDeSincronizar = 2131230761;
			
			// aapt resource value: 0x7f080027
			public const int txtAjustesIdiomaSeleccionado = 2131230759;
			
			// aapt resource value: 0x7f080026
			public const int txtAjustesIdiomaTitulo = 2131230758;
			
			// aapt resource value: 0x7f080024
			public const int txtAjustesTitulo = 2131230756;
			
			// aapt resource value: 0x7f080039
			public const int txtContactoInfoDireccion = 2131230777;
			
			// aapt resource value: 0x7f08003d
			public const int txtContactoInfoEmail = 2131230781;
			
			// aapt resource value: 0x7f08003f
			public const int txtContactoInfoHorario = 2131230783;
			
			// aapt resource value: 0x7f080040
			public const int txtContactoInfoHorarioDetalle = 2131230784;
			
			// aapt resource value: 0x7f080038
			public const int txtContactoInfoNombreHotel = 2131230776;
			
			// aapt resource value: 0x7f08003b
			public const int txtContactoInfoNúmeroTelefono = 2131230779;
			
			// aapt resource value: 0x7f080042
			public const int txtContactoWeb = 2131230786;
			
			// aapt resource value: 0x7f080048
			public const int txtDialogNotificacionesDescripcion = 2131230792;
			
			// aapt resource value: 0x7f080046
			public const int txtDialogNotificacionesTitulo = 2131230790;
			
			// aapt resource value: 0x7f080043
			public const int txtDialogoSeleccionarIdiomaSeleccionarIdiomaTitulo = 2131230787;
			
			// aapt resource value: 0x7f080093
			public const int txtElTiempoForecastDiaSemana = 2131230867;
			
			// aapt resource value: 0x7f080051
			public const int txtElTiempoForecastPrevision = 2131230801;
			
			// aapt resource value: 0x7f080094
			public const int txtElTiempoForecastPronostico = 2131230868;
			
			// aapt resource value: 0x7f080095
			public const int txtElTiempoForecastTempDia = 2131230869;
			
			// aapt resource value: 0x7f080099
			public const int txtElTiempoForecastTempMax = 2131230873;
			
			// aapt resource value: 0x7f08009a
			public const int txtElTiempoForecastTempMin = 2131230874;
			
			// aapt resource value: 0x7f080097
			public const int txtElTiempoForecastTempNoche = 2131230871;
			
			// aapt resource value: 0x7f08006c
			public const int txtElTiempoHoy = 2131230828;
			
			// aapt resource value: 0x7f08004b
			public const int txtElTiempoLocalidad = 2131230795;
			
			// aapt resource value: 0x7f08004f
			public const int txtElTiempoPronostico = 2131230799;
			
			// aapt resource value: 0x7f080050
			public const int txtElTiempoTemperatura = 2131230800;
			
			// aapt resource value: 0x7f08004a
			public const int txtElTiempoTitulo = 2131230794;
			
			// aapt resource value: 0x7f0800a1
			public const int txtFichaElementoGrupo = 2131230881;
			
			// aapt resource value: 0x7f0800a5
			public const int txtFichaElementoItem = 2131230885;
			
			// aapt resource value: 0x7f080030
			public const int txtFormularioContactoEmail = 2131230768;
			
			// aapt resource value: 0x7f080032
			public const int txtFormularioContactoMensaje = 2131230770;
			
			// aapt resource value: 0x7f08002e
			public const int txtFormularioContactoNombreApellidos = 2131230766;
			
			// aapt resource value: 0x7f08002b
			public const int txtFormularioDeContacto = 2131230763;
			
			// aapt resource value: 0x7f080054
			public const int txtFormularioDeExperiencias = 2131230804;
			
			// aapt resource value: 0x7f080060
			public const int txtFormularioDeExperienciasInfoTotal = 2131230816;
			
			// aapt resource value: 0x7f080077
			public const int txtFormularioDeNotificaciones = 2131230839;
			
			// aapt resource value: 0x7f08007a
			public const int txtFormularioDeNotificacionesInfoTotal = 2131230842;
			
			// aapt resource value: 0x7f08005a
			public const int txtFormularioExperienciasMensaje = 2131230810;
			
			// aapt resource value: 0x7f080058
			public const int txtFormularioExperienciasNombreApellidos = 2131230808;
			
			// aapt resource value: 0x7f0800a7
			public const int txtGrupoTitulo = 2131230887;
			
			// aapt resource value: 0x7f08006a
			public const int txtHomeTitulo = 2131230826;
			
			// aapt resource value: 0x7f0800a8
			public const int txtItemTitulo = 2131230888;
			
			// aapt resource value: 0x7f080074
			public const int txtLocalizacionMapaErrorCarga = 2131230836;
			
			// aapt resource value: 0x7f08009f
			public const int txtRowExperienciasDescripcion = 2131230879;
			
			// aapt resource value: 0x7f08009e
			public const int txtRowExperienciasFecha = 2131230878;
			
			// aapt resource value: 0x7f08009d
			public const int txtRowExperienciasNombreDelQueOpina = 2131230877;
			
			// aapt resource value: 0x7f080091
			public const int txtRowIdiomaNombre = 2131230865;
			
			// aapt resource value: 0x7f0800b3
			public const int txtRowNotificacionesDescripcion = 2131230899;
			
			// aapt resource value: 0x7f0800b1
			public const int txtRowNotificacionesFecha = 2131230897;
			
			// aapt resource value: 0x7f08007d
			public const int txtSeccionDescripcion = 2131230845;
			
			// aapt resource value: 0x7f080081
			public const int txtSeccionMapaErrorCarga = 2131230849;
			
			// aapt resource value: 0x7f08007c
			public const int txtSeccionTitulo = 2131230844;
			
			// aapt resource value: 0x7f080084
			public const int txtSocialErrorCarga = 2131230852;
			
			// aapt resource value: 0x7f0800aa
			public const int txtSubseccionDetalle = 2131230890;
			
			// aapt resource value: 0x7f0800b6
			public const int txtToastAdvance = 2131230902;
			
			// aapt resource value: 0x7f080083
			public const int webViewFragment = 2131230851;
			
			// aapt resource value: 0x7f080075
			public const int webViewLocalizacion = 2131230837;
			
			// aapt resource value: 0x7f080080
			public const int webViewMapaSeccion = 2131230848;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int layAcercaDe = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int layAgenda = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int layAjustes = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int layContacto = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int layDialogAjustesIdiomaSeleccionar = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int layDialogNotificacion = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int layElTiempo = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int layExperiencias = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int layHome = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int layInicializacion = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int layLocalizacion = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int layNotificaciones = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int laySeccion = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int laySeccionMapa = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int layWebView = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int menu_lateral_view = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int rowLayAgendaGrupo = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int rowLayAgendaGrupoItem = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int rowLayAjustesIdiomasSelected = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int rowLayElTiempoForecast = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int rowLayExperiencias = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int rowLayFichaElementoGrupo = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int rowLayFichaElementoItem = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int rowLayHomeSeccionGrupo = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int rowLayHomeSeccionItem = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int rowLayItemExpandedLight = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int rowLayMenuLateralGrupo = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int rowLayMenuLateralItem = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int rowLayMenuLateralSocial = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int rowLayNotificacionesItem = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int toast_advanced = 2130903070;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f070000
			public const int menuAgendaHoy = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int menuHotelHome = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int menuLocalizacion = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int menuNotificaciones = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int menuNotificaciones1 = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int menuNotificaciones2 = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int menuNotificaciones3 = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int menuNotificaciones4 = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int menuNotificaciones5 = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int menuNotificaciones6 = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int menuNotificaciones7 = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int menuNotificaciones8 = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int menuNotificaciones9 = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int menuNotificaciones9p = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public const int menuTelefono = 2131165198;
			
			// aapt resource value: 0x7f07000f
			public const int menuTiempo = 2131165199;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f050060
			public const int Aceptar = 2131034208;
			
			// aapt resource value: 0x7f050090
			public const int AgendaDiaCortoDom = 2131034256;
			
			// aapt resource value: 0x7f05008d
			public const int AgendaDiaCortoJue = 2131034253;
			
			// aapt resource value: 0x7f05008a
			public const int AgendaDiaCortoLun = 2131034250;
			
			// aapt resource value: 0x7f05008b
			public const int AgendaDiaCortoMar = 2131034251;
			
			// aapt resource value: 0x7f05008c
			public const int AgendaDiaCortoMie = 2131034252;
			
			// aapt resource value: 0x7f05008f
			public const int AgendaDiaCortoSab = 2131034255;
			
			// aapt resource value: 0x7f05008e
			public const int AgendaDiaCortoVie = 2131034254;
			
			// aapt resource value: 0x7f050081
			public const int AgendaMesCortoAbr = 2131034241;
			
			// aapt resource value: 0x7f050085
			public const int AgendaMesCortoAgo = 2131034245;
			
			// aapt resource value: 0x7f050089
			public const int AgendaMesCortoDic = 2131034249;
			
			// aapt resource value: 0x7f05007e
			public const int AgendaMesCortoEne = 2131034238;
			
			// aapt resource value: 0x7f05007f
			public const int AgendaMesCortoFeb = 2131034239;
			
			// aapt resource value: 0x7f050084
			public const int AgendaMesCortoJul = 2131034244;
			
			// aapt resource value: 0x7f050083
			public const int AgendaMesCortoJun = 2131034243;
			
			// aapt resource value: 0x7f050080
			public const int AgendaMesCortoMar = 2131034240;
			
			// aapt resource value: 0x7f050082
			public const int AgendaMesCortoMay = 2131034242;
			
			// aapt resource value: 0x7f050088
			public const int AgendaMesCortoNov = 2131034248;
			
			// aapt resource value: 0x7f050087
			public const int AgendaMesCortoOct = 2131034247;
			
			// aapt resource value: 0x7f050086
			public const int AgendaMesCortoSep = 2131034246;
			
			// aapt resource value: 0x7f05007c
			public const int AgendaProximoEvento = 2131034236;
			
			// aapt resource value: 0x7f050091
			public const int AgendaProximoEventoNoDisponible = 2131034257;
			
			// aapt resource value: 0x7f05007d
			public const int AgendaSeccionTitulo = 2131034237;
			
			// aapt resource value: 0x7f050058
			public const int AjustesActualizandoIdioma = 2131034200;
			
			// aapt resource value: 0x7f050059
			public const int AjustesIdIdiomaPredeterminado = 2131034201;
			
			// aapt resource value: 0x7f050056
			public const int AjustesIdiomaDE = 2131034198;
			
			// aapt resource value: 0x7f050054
			public const int AjustesIdiomaEN = 2131034196;
			
			// aapt resource value: 0x7f050055
			public const int AjustesIdiomaES = 2131034197;
			
			// aapt resource value: 0x7f050057
			public const int AjustesIdiomaIT = 2131034199;
			
			// aapt resource value: 0x7f050053
			public const int AjustesIdiomaSeleccionar = 2131034195;
			
			// aapt resource value: 0x7f050052
			public const int AjustesIdiomasTitulo = 2131034194;
			
			// aapt resource value: 0x7f050007
			public const int ApplicationEmail = 2131034119;
			
			// aapt resource value: 0x7f050002
			public const int ApplicationInfo = 2131034114;
			
			// aapt resource value: 0x7f050001
			public const int ApplicationName = 2131034113;
			
			// aapt resource value: 0x7f050003
			public const int ApplicationVersion = 2131034115;
			
			// aapt resource value: 0x7f050061
			public const int Cancelar = 2131034209;
			
			// aapt resource value: 0x7f050050
			public const int ContactoAsuntoEmail = 2131034192;
			
			// aapt resource value: 0x7f050048
			public const int ContactoEmail = 2131034184;
			
			// aapt resource value: 0x7f05004a
			public const int ContactoEnviar = 2131034186;
			
			// aapt resource value: 0x7f05004f
			public const int ContactoErrorEnviarEmail = 2131034191;
			
			// aapt resource value: 0x7f050046
			public const int ContactoFormularioContacto = 2131034182;
			
			// aapt resource value: 0x7f050051
			public const int ContactoHorarioAtencion = 2131034193;
			
			// aapt resource value: 0x7f050049
			public const int ContactoMensaje = 2131034185;
			
			// aapt resource value: 0x7f050047
			public const int ContactoNombreApellidos = 2131034183;
			
			// aapt resource value: 0x7f05004c
			public const int ContactoValidacionEmail = 2131034188;
			
			// aapt resource value: 0x7f05004e
			public const int ContactoValidacionEnvio = 2131034190;
			
			// aapt resource value: 0x7f05004d
			public const int ContactoValidacionMensaje = 2131034189;
			
			// aapt resource value: 0x7f05004b
			public const int ContactoValidacionNombreApellidos = 2131034187;
			
			// aapt resource value: 0x7f050099
			public const int DiaDeLaSemanaDomingo = 2131034265;
			
			// aapt resource value: 0x7f050096
			public const int DiaDeLaSemanaJueves = 2131034262;
			
			// aapt resource value: 0x7f050093
			public const int DiaDeLaSemanaLunes = 2131034259;
			
			// aapt resource value: 0x7f050094
			public const int DiaDeLaSemanaMartes = 2131034260;
			
			// aapt resource value: 0x7f050095
			public const int DiaDeLaSemanaMiercoles = 2131034261;
			
			// aapt resource value: 0x7f050098
			public const int DiaDeLaSemanaSabado = 2131034264;
			
			// aapt resource value: 0x7f050097
			public const int DiaDeLaSemanaViernes = 2131034263;
			
			// aapt resource value: 0x7f05006e
			public const int ElTiempoEstadoObteniendo = 2131034222;
			
			// aapt resource value: 0x7f050072
			public const int ElTiempoForecastDia = 2131034226;
			
			// aapt resource value: 0x7f050074
			public const int ElTiempoForecastMaxima = 2131034228;
			
			// aapt resource value: 0x7f050075
			public const int ElTiempoForecastMinima = 2131034229;
			
			// aapt resource value: 0x7f050073
			public const int ElTiempoForecastNoche = 2131034227;
			
			// aapt resource value: 0x7f050076
			public const int ElTiempoForecastPrevision = 2131034230;
			
			// aapt resource value: 0x7f050077
			public const int ElTiempoForecastPrevisionAhora = 2131034231;
			
			// aapt resource value: 0x7f050078
			public const int ElTiempoForecastPrevisionHoy = 2131034232;
			
			// aapt resource value: 0x7f050079
			public const int ElTiempoForecastPrevisionMañana = 2131034233;
			
			// aapt resource value: 0x7f05007b
			public const int ElTiempoForecastPrevisionNoDisponible = 2131034235;
			
			// aapt resource value: 0x7f05007a
			public const int ElTiempoForecastPrevisionPasado = 2131034234;
			
			// aapt resource value: 0x7f050071
			public const int ElTiempoHoy = 2131034225;
			
			// aapt resource value: 0x7f050070
			public const int ElTiempoNoDisponible = 2131034224;
			
			// aapt resource value: 0x7f05006f
			public const int ElTiempoTemperaturaObteniendo = 2131034223;
			
			// aapt resource value: 0x7f05006d
			public const int ElTiempoTitulo = 2131034221;
			
			// aapt resource value: 0x7f05006c
			public const int ElTiempoUrlOpenWheather = 2131034220;
			
			// aapt resource value: 0x7f050092
			public const int EnviarEmailCon = 2131034258;
			
			// aapt resource value: 0x7f050068
			public const int ErrorCargarBaseDatos = 2131034216;
			
			// aapt resource value: 0x7f050065
			public const int ErrorEmailDestinoNull = 2131034213;
			
			// aapt resource value: 0x7f050064
			public const int ErrorEmailNoValido = 2131034212;
			
			// aapt resource value: 0x7f05006b
			public const int ErrorImagenesCargar = 2131034219;
			
			// aapt resource value: 0x7f050066
			public const int ErrorMapaCarga = 2131034214;
			
			// aapt resource value: 0x7f050067
			public const int ErrorMarcadorTelefono = 2131034215;
			
			// aapt resource value: 0x7f050063
			public const int ErrorNoConexionInternet = 2131034211;
			
			// aapt resource value: 0x7f050062
			public const int ErrorNoTelefono = 2131034210;
			
			// aapt resource value: 0x7f05006a
			public const int ErrorUrlNoEncontrada = 2131034218;
			
			// aapt resource value: 0x7f050069
			public const int ErrorWebNoEncontrada = 2131034217;
			
			// aapt resource value: 0x7f0500a5
			public const int ExperienciaPublicarInfo = 2131034277;
			
			// aapt resource value: 0x7f05009e
			public const int ExperienciasFormularioExperiencias = 2131034270;
			
			// aapt resource value: 0x7f0500a2
			public const int ExperienciasHay = 2131034274;
			
			// aapt resource value: 0x7f0500a1
			public const int ExperienciasPublicar = 2131034273;
			
			// aapt resource value: 0x7f0500a0
			public const int ExperienciasTuExperiencia = 2131034272;
			
			// aapt resource value: 0x7f05009f
			public const int ExperienciasTuNombre = 2131034271;
			
			// aapt resource value: 0x7f0500a4
			public const int ExperienciasValidarComentario = 2131034276;
			
			// aapt resource value: 0x7f0500a3
			public const int ExperienciasValidarNombre = 2131034275;
			
			// aapt resource value: 0x7f05000c
			public const int HotelEmail = 2131034124;
			
			// aapt resource value: 0x7f05000b
			public const int HotelNombreDel = 2131034123;
			
			// aapt resource value: 0x7f05000d
			public const int HotelTelefono = 2131034125;
			
			// aapt resource value: 0x7f05005b
			public const int InfoAtencion = 2131034203;
			
			// aapt resource value: 0x7f05005a
			public const int InfoCargando = 2131034202;
			
			// aapt resource value: 0x7f05005c
			public const int InfoCargandoMapa = 2131034204;
			
			// aapt resource value: 0x7f05005d
			public const int InfoCargandoSocial = 2131034205;
			
			// aapt resource value: 0x7f05005e
			public const int InfoEspere = 2131034206;
			
			// aapt resource value: 0x7f05005f
			public const int InfoSalir = 2131034207;
			
			// aapt resource value: 0x7f05009b
			public const int InfoSincronizando = 2131034267;
			
			// aapt resource value: 0x7f05009a
			public const int InfoSincronizar = 2131034266;
			
			// aapt resource value: 0x7f05009c
			public const int InfoSincronizarError = 2131034268;
			
			// aapt resource value: 0x7f05009d
			public const int InfoSincronizarPrimeraVez = 2131034269;
			
			// aapt resource value: 0x7f050012
			public const int InformacionHotelContacto = 2131034130;
			
			// aapt resource value: 0x7f050011
			public const int InformacionHotelHorarios = 2131034129;
			
			// aapt resource value: 0x7f050006
			public const int ItemAcercaDe = 2131034118;
			
			// aapt resource value: 0x7f050017
			public const int ItemAcercaDeBuzon = 2131034135;
			
			// aapt resource value: 0x7f050016
			public const int ItemAcercaDeCif = 2131034134;
			
			// aapt resource value: 0x7f05001c
			public const int ItemAcercaDeCompartirApp = 2131034140;
			
			// aapt resource value: 0x7f05001b
			public const int ItemAcercaDeDesarrollado = 2131034139;
			
			// aapt resource value: 0x7f050018
			public const int ItemAcercaDeDireccion = 2131034136;
			
			// aapt resource value: 0x7f050015
			public const int ItemAcercaDeEmpresa = 2131034133;
			
			// aapt resource value: 0x7f050014
			public const int ItemAcercaDeInfo = 2131034132;
			
			// aapt resource value: 0x7f050019
			public const int ItemAcercaDeLocalidad = 2131034137;
			
			// aapt resource value: 0x7f050013
			public const int ItemAcercaDeNombreComercial = 2131034131;
			
			// aapt resource value: 0x7f05001a
			public const int ItemAcercaDePais = 2131034138;
			
			// aapt resource value: 0x7f05001d
			public const int ItemAcercaDeWebUrl = 2131034141;
			
			// aapt resource value: 0x7f050025
			public const int ItemGrupoMenuActividades = 2131034149;
			
			// aapt resource value: 0x7f05002a
			public const int ItemGrupoMenuAjustes = 2131034154;
			
			// aapt resource value: 0x7f050022
			public const int ItemGrupoMenuBaresRestaurantes = 2131034146;
			
			// aapt resource value: 0x7f050028
			public const int ItemGrupoMenuContacto = 2131034152;
			
			// aapt resource value: 0x7f050021
			public const int ItemGrupoMenuHabitaciones = 2131034145;
			
			// aapt resource value: 0x7f05001f
			public const int ItemGrupoMenuHotel = 2131034143;
			
			// aapt resource value: 0x7f05002b
			public const int ItemGrupoMenuIdiomas = 2131034155;
			
			// aapt resource value: 0x7f05001e
			public const int ItemGrupoMenuInicio = 2131034142;
			
			// aapt resource value: 0x7f050023
			public const int ItemGrupoMenuInstalaciones = 2131034147;
			
			// aapt resource value: 0x7f050020
			public const int ItemGrupoMenuLocalizacion = 2131034144;
			
			// aapt resource value: 0x7f050026
			public const int ItemGrupoMenuOpiniones = 2131034150;
			
			// aapt resource value: 0x7f050024
			public const int ItemGrupoMenuServicios = 2131034148;
			
			// aapt resource value: 0x7f050029
			public const int ItemGrupoMenuSocial = 2131034153;
			
			// aapt resource value: 0x7f050027
			public const int ItemGrupoMenuZona = 2131034151;
			
			// aapt resource value: 0x7f050030
			public const int ItemHomeTitulo = 2131034160;
			
			// aapt resource value: 0x7f05002e
			public const int ItemMenuOpcionesLocalizacion = 2131034158;
			
			// aapt resource value: 0x7f05002f
			public const int ItemMenuOpcionesNotificaciones = 2131034159;
			
			// aapt resource value: 0x7f05002d
			public const int ItemMenuOpcionesTelefono = 2131034157;
			
			// aapt resource value: 0x7f05002c
			public const int ItemMenuOpcionesTiempo = 2131034156;
			
			// aapt resource value: 0x7f050041
			public const int ItemSubGrupoActividadTipo1 = 2131034177;
			
			// aapt resource value: 0x7f050042
			public const int ItemSubGrupoActividadTipo2 = 2131034178;
			
			// aapt resource value: 0x7f050043
			public const int ItemSubGrupoActividadTipo3 = 2131034179;
			
			// aapt resource value: 0x7f050035
			public const int ItemSubGrupoBarRteTipo1 = 2131034165;
			
			// aapt resource value: 0x7f050036
			public const int ItemSubGrupoBarRteTipo2 = 2131034166;
			
			// aapt resource value: 0x7f050037
			public const int ItemSubGrupoBarRteTipo3 = 2131034167;
			
			// aapt resource value: 0x7f050031
			public const int ItemSubGrupoHabitacionTipo1 = 2131034161;
			
			// aapt resource value: 0x7f050032
			public const int ItemSubGrupoHabitacionTipo2 = 2131034162;
			
			// aapt resource value: 0x7f050033
			public const int ItemSubGrupoHabitacionTipo3 = 2131034163;
			
			// aapt resource value: 0x7f050034
			public const int ItemSubGrupoHabitacionTipo4 = 2131034164;
			
			// aapt resource value: 0x7f050038
			public const int ItemSubGrupoInstalacionTipo1 = 2131034168;
			
			// aapt resource value: 0x7f050039
			public const int ItemSubGrupoInstalacionTipo2 = 2131034169;
			
			// aapt resource value: 0x7f05003a
			public const int ItemSubGrupoInstalacionTipo3 = 2131034170;
			
			// aapt resource value: 0x7f05003b
			public const int ItemSubGrupoInstalacionTipo4 = 2131034171;
			
			// aapt resource value: 0x7f05003c
			public const int ItemSubGrupoInstalacionTipo5 = 2131034172;
			
			// aapt resource value: 0x7f05003d
			public const int ItemSubGrupoServicioTipo1 = 2131034173;
			
			// aapt resource value: 0x7f05003e
			public const int ItemSubGrupoServicioTipo2 = 2131034174;
			
			// aapt resource value: 0x7f05003f
			public const int ItemSubGrupoServicioTipo3 = 2131034175;
			
			// aapt resource value: 0x7f050040
			public const int ItemSubGrupoServicioTipo4 = 2131034176;
			
			// aapt resource value: 0x7f050045
			public const int LocalizacionGoogleMapsCoordZ = 2131034181;
			
			// aapt resource value: 0x7f050044
			public const int LocalizacionGoogleMapsHotel = 2131034180;
			
			// aapt resource value: 0x7f050010
			public const int LocalizacionUrlDefecto = 2131034128;
			
			// aapt resource value: 0x7f0500a7
			public const int NotificacionesNohay = 2131034279;
			
			// aapt resource value: 0x7f0500a6
			public const int NotificacionesTitulo = 2131034278;
			
			// aapt resource value: 0x7f050008
			public const int UriFacebook = 2131034120;
			
			// aapt resource value: 0x7f05000a
			public const int UriGooglePlay = 2131034122;
			
			// aapt resource value: 0x7f05000e
			public const int UriHotelFacebook = 2131034126;
			
			// aapt resource value: 0x7f05000f
			public const int UriHotelTwitter = 2131034127;
			
			// aapt resource value: 0x7f050009
			public const int UriTwitter = 2131034121;
			
			// aapt resource value: 0x7f050005
			public const int drawer_close = 2131034117;
			
			// aapt resource value: 0x7f050004
			public const int drawer_open = 2131034116;
			
			// aapt resource value: 0x7f050000
			public const int library_name = 2131034112;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f060004
			public const int Bold = 2131099652;
			
			// aapt resource value: 0x7f060006
			public const int BoldItalic = 2131099654;
			
			// aapt resource value: 0x7f060011
			public const int HomeGrupoItemSeleccionadoTexto = 2131099665;
			
			// aapt resource value: 0x7f06000f
			public const int HomeGrupoItemTexto = 2131099663;
			
			// aapt resource value: 0x7f06000c
			public const int HomeGrupoRow = 2131099660;
			
			// aapt resource value: 0x7f06000d
			public const int HomeGrupoRowSelecionado = 2131099661;
			
			// aapt resource value: 0x7f060010
			public const int HomeGrupoSelecionadoTexto = 2131099664;
			
			// aapt resource value: 0x7f06000e
			public const int HomeGrupoTexto = 2131099662;
			
			// aapt resource value: 0x7f060005
			public const int Italic = 2131099653;
			
			// aapt resource value: 0x7f060007
			public const int MenuLateralDivider = 2131099655;
			
			// aapt resource value: 0x7f060008
			public const int MenuLateralGrupoBackcolor = 2131099656;
			
			// aapt resource value: 0x7f060009
			public const int MenuLateralGrupoSelBackcolor = 2131099657;
			
			// aapt resource value: 0x7f06000a
			public const int MenuLateralItemBackcolor = 2131099658;
			
			// aapt resource value: 0x7f06000b
			public const int MenuLateralItemSelBackcolor = 2131099659;
			
			// aapt resource value: 0x7f060002
			public const int Normal = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int NormalItalic = 2131099651;
			
			// aapt resource value: 0x7f060001
			public const int Theme_Fullscreen = 2131099649;
			
			// aapt resource value: 0x7f060000
			public const int Theme_Splash = 2131099648;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591
