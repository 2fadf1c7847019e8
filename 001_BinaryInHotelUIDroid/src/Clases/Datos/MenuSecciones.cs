/*
 * Builds the ordered list of menu entries for one of two layouts. MenuLateral gives Home,
 * Informacion and Localizacion, then each non-mandatory synced section as Dinamica. After those
 * come Experiencias and Social when the hotel has them, and Contacto, Ajustes and AcercaDe. The
 * Home layout gives Informacion followed by up to the first three synced sections. Names of fixed
 * entries come from string resources, so they follow the app language.
 */
using Android.Content;
using Android.Util;
using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using System;
using System.Collections.Generic;

namespace Binary.InHotel.UI.Droid.Clases.Datos
{
    /// <summary>
    /// Clase con la información de la sección que aparecerá en el menú y el tipo de sección que es.
    /// </summary>
    public class SeccionMenu : Seccion
    {
        /// <summary>
        /// Tells the UI which kind of screen an entry opens. Every synced section gets Dinamica.
        /// </summary>
        public Secciones seccionTipo { get; set; }
    }

    public static class MenuSecciones
    {
        /// <summary>
        /// Obtiene las secciones que aparecerán en el menú.
        /// </summary>
        public static List<SeccionMenu> SeccionesCargar(Context ctxt, SeccionesDiseño diseño)
        {
            var tag = "Datos SeccionesCargar";
            Log.Warn(tag, "CargarSecciones Init");
            // The synced sections are loaded first, whatever the layout.
            List<Seccion> listSeccciones = DataBase.CargarSecciones();
            Log.Warn(tag, "CargarSecciones End");
            List<SeccionMenu> list = new List<SeccionMenu>();
            Log.Warn(tag, "Inicio Init");

            if (diseño == SeccionesDiseño.MenuLateral)
            {
                SeccionMenu inicio = new SeccionMenu();
                inicio.Nombre = Idioma.GetResourceString(ctxt, Resource.String.seccion_home);
                inicio.seccionTipo = Secciones.Home;
                inicio.TipoIcono = Core.Entidades.Secciones.Inicio;
                list.Add(inicio);
            }

            Log.Warn(tag, "Inicio End");
            Log.Warn(tag, "Información Init");

            if (diseño == SeccionesDiseño.MenuLateral || diseño == SeccionesDiseño.Home)
            {
                SeccionMenu info = new SeccionMenu();
                info.Nombre = Idioma.GetResourceString(ctxt, Resource.String.seccion_quees);
                info.seccionTipo = Secciones.Informacion;
                info.TipoIcono = Core.Entidades.Secciones.Hotel;
                list.Add(info);
            }

            Log.Warn(tag, "Información End");
            Log.Warn(tag, "Localizacion Init");

            if (diseño == SeccionesDiseño.MenuLateral)
            {
                SeccionMenu localiz = new SeccionMenu();
                localiz.Nombre = Idioma.GetResourceString(ctxt, Resource.String.seccion_localizacion);
                // No TipoIcono is assigned to Localizacion, Ajustes or AcercaDe.
                localiz.seccionTipo = Secciones.Localizacion;
                list.Add(localiz);
            }

            Log.Warn(tag, "Localizacion End");

            // With no synced sections, only the fixed entries are returned.
            if (listSeccciones != null && listSeccciones.Count > 0)
            {
                switch (diseño)
                {
                    case SeccionesDiseño.MenuLateral:
                        foreach (Seccion secc in listSeccciones)
                        {
                            Log.Warn(tag, secc.Nombre + " Init");

                            SeccionMenu sec = new SeccionMenu();

                            // Sections marked Obligatorio are left out of the side menu.
                            if (!secc.Obligatorio)
                            {
                                sec.Nombre = secc.Nombre;
                                sec.seccionTipo = Secciones.Dinamica;
                                sec.Fichas = secc.Fichas;
                                sec.TipoIcono = secc.TipoIcono;
                                list.Add(sec);
                            }

                            Log.Warn(tag, secc.Nombre + " End");
                        }

                        break;
                    case SeccionesDiseño.Home:
                        // The Home layout takes the first three sections in query order without
                        // checking Obligatorio. With 5 sections it adds positions 0, 1 and 2 after
                        // Informacion, giving 4 entries.
                        if (listSeccciones.Count > 0)
                        {
                            SeccionMenu sec = new SeccionMenu();
                            sec.Nombre = listSeccciones[0].Nombre;
                            sec.seccionTipo = Secciones.Dinamica;
                            sec.Fichas = listSeccciones[0].Fichas;
                            sec.TipoIcono = listSeccciones[0].TipoIcono;
                            list.Add(sec);
                        }

                        if (listSeccciones.Count > 1)
                        {
                            SeccionMenu sec = new SeccionMenu();
                            sec.Nombre = listSeccciones[1].Nombre;
                            sec.seccionTipo = Secciones.Dinamica;
                            sec.Fichas = listSeccciones[1].Fichas;
                            sec.TipoIcono = listSeccciones[1].TipoIcono;
                            list.Add(sec);
                        }

                        if (listSeccciones.Count > 2)
                        {
                            SeccionMenu sec = new SeccionMenu();
                            sec.Nombre = listSeccciones[2].Nombre;
                            sec.seccionTipo = Secciones.Dinamica;
                            sec.Fichas = listSeccciones[2].Fichas;
                            sec.TipoIcono = listSeccciones[2].TipoIcono;
                            list.Add(sec);
                        }

                        break;
                }
            }

            Log.Warn(tag, "Experiencias Init");

            // Experiencias.Disponible reads the hotel's TieneExperiencia flag.
            if (diseño == SeccionesDiseño.MenuLateral && DataBase.Experiencias.Disponible())
            {
                SeccionMenu expe = new SeccionMenu();
                expe.Nombre = Idioma.GetResourceString(ctxt, Resource.String.seccion_experiencias);
                expe.seccionTipo = Secciones.Experiencias;
                expe.TipoIcono = Core.Entidades.Secciones.Experiencias;
                list.Add(expe);
            }

            Log.Warn(tag, "End Init");
            Log.Warn(tag, "Contacto Init");

            if (diseño == SeccionesDiseño.MenuLateral)
            {
                SeccionMenu cont = new SeccionMenu();
                cont.Nombre = Idioma.GetResourceString(ctxt, Resource.String.seccion_contacto);
                cont.seccionTipo = Secciones.Contacto;
                cont.TipoIcono = Core.Entidades.Secciones.Contacto;
                list.Add(cont);
            }

            Log.Warn(tag, "Contacto End");
            Log.Warn(tag, "Social Init");

            // Social.Disponible needs a non-blank Facebook, Twitter or Web URL.
            if (diseño == SeccionesDiseño.MenuLateral && DataBase.Social.Disponible())
            {
                SeccionMenu social = new SeccionMenu();
                social.Nombre = Idioma.GetResourceString(ctxt, Resource.String.seccion_redessociales);
                social.seccionTipo = Secciones.Social;
                social.TipoIcono = Core.Entidades.Secciones.Social;
                list.Add(social);
            }

            Log.Warn(tag, "Social End");
            Log.Warn(tag, "Ajustes Init");

            if (diseño == SeccionesDiseño.MenuLateral)
            {
                SeccionMenu ajus = new SeccionMenu();
                ajus.Nombre = Idioma.GetResourceString(ctxt, Resource.String.seccion_ajustes);
                ajus.seccionTipo = Secciones.Ajustes;
                list.Add(ajus);
            }

            Log.Warn(tag, "Ajustes Emd");
            Log.Warn(tag, "Idiomas Init");

            if (diseño == SeccionesDiseño.MenuLateral)
            {
                SeccionMenu ver = new SeccionMenu();
                ver.Nombre = Idioma.GetResourceString(ctxt, Resource.String.seccion_acercade);
                ver.seccionTipo = Secciones.AcercaDe;
                list.Add(ver);
            }

            Log.Warn(tag, "Idiomas End");
            Log.Warn(tag, "FIN");

            return list;
        }

        public static List<SeccionMenu> SeccionesHomeCargar(Context ctxt)
        {
            // Shortcut for the Home layout.
            return SeccionesCargar(ctxt, SeccionesDiseño.Home);
        }
    }
}
