/*
 * Lists the available languages in a flat list, one row per Idioma showing its name. The indexer
 * returns that same name, so the adapter's string items match what each row displays.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using Binary.InHotel.Core;
using Binary.InHotel.UI.Droid.Clases;

namespace Binary.InHotel.UI.Droid.Adapters
{
    public class IdiomasAdapter : BaseAdapter<string>
    {
        Activity context;
        List<Idioma> Idiomas;
        TextView txtNombreIdioma;

        public IdiomasAdapter(Activity contxt, List<Idioma> ids)
            : base()
        {
            this.context = contxt;
            Idiomas = ids;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override string this[int position]
        {
            // Items here are real values: position 3 returns the fourth language's Nombre. That
            // value may be null, while the row shows empty text in that case.
            get { return Idiomas[position].Nombre; }
        }

        public override int Count
        {
            get { return Idiomas.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Idioma idioma = Idiomas[position];
            View view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.rowIdioma, null);
            // The name is rewritten on every call, so a recycled row shows the right language.
            txtNombreIdioma = view.FindViewById<TextView>(Resource.Id.txtIdiomaNombre);
            txtNombreIdioma.Text = idioma.Nombre ?? string.Empty;
            return view;
        }
    }
}
