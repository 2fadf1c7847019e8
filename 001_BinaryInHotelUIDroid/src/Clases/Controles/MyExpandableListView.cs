/*
 * Sizes expandable lists to fit their content and collapses their groups. The two resize methods
 * measure each group and child view with the list's adapter, add up their heights plus dividers,
 * and write the total into the list's layout height. They then ask for a new layout. The collapse
 * methods differ in which groups they collapse and in how they count them.
 */
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using Binary.InHotel.UI.Droid.Clases.Tipos;

namespace Binary.InHotel.UI.Droid.Clases.Controles
{
    public static class MyExpandableListView
    {
        /// <summary>
        /// Collapses every expanded index except grupo. Indices run up to the view's Count, and
        /// grupo is left in whatever state it is in.
        /// </summary>
        public static void CerrarGrupos(ExpandableListView eListView, int grupo)
        {
            for (int i = 0; i < eListView.Count; i++)
            {
                if (i != grupo && eListView.IsGroupExpanded(i))
                {
                    eListView.CollapseGroup(i);
                }
            }
        }

        /// <summary>
        /// Collapses each group the adapter reports. Nothing happens when no adapter is set.
        /// </summary>
        public static void CerrarGrupos(ExpandableListView eListView)
        {
            if (eListView.ExpandableListAdapter != null)
            {
                for (int i = 0; i < eListView.ExpandableListAdapter.GroupCount; i++)
                {
                    eListView.CollapseGroup(i);
                }
            }
        }

        public static void SetExpandableListViewSize(ExpandableListView eListView)
        {
            // With no adapter the current height is kept.
            if (eListView.Adapter != null)
            {
                // For 3 rows of 40 px and a divider of 2, the height is 6 + 120 + 2 × 2 = 130.
                int totalHeight = 6;
                for (int i = 0; i < eListView.Adapter.Count; i++)
                {
                    View view = eListView.Adapter.GetView(i, null, eListView);
                    // Each row gets layout params before it is measured. With Unspecified specs
                    // its own content decides MeasuredHeight.
                    view.LayoutParameters = new ViewGroup.LayoutParams(0, 0);
                    view.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                    totalHeight += view.MeasuredHeight;
                }
                ViewGroup.LayoutParams par = eListView.LayoutParameters;
                par.Height = totalHeight + (eListView.DividerHeight * (eListView.Count - 1));
                eListView.LayoutParameters = par;
                // Setting LayoutParameters alone does not resize the view on screen. RequestLayout
                // makes the new height take effect.
                eListView.RequestLayout();
            }
        }

        /// <summary>
        /// Expects ExpandableListAdapter to be set. Children are counted only for grupoSel, and
        /// only while it is still closed.
        /// </summary>
        public static void SetExpandableListViewSize(ExpandableListView eListView, int grupoSel, Secciones secc)
        {
            int totalHeight = 51;

            if (secc == Secciones.Dinamica)
            {
                totalHeight = 22; /* Aquí no tienen la cabecera. */
            }

            // Children are measured with an AtMost spec of the list's width, so their text wraps
            // as it would inside the list. Groups are measured with Unspecified specs.
            int listWidth = View.MeasureSpec.MakeMeasureSpec(eListView.Width, MeasureSpecMode.AtMost);

            for (int i = 0; i < eListView.ExpandableListAdapter.GroupCount; i++)
            {
                View viewEsc = eListView.ExpandableListAdapter.GetGroupView(i, eListView.IsGroupExpanded(i), null, eListView);

                viewEsc.LayoutParameters = new ViewGroup.LayoutParams(0, 0);

                viewEsc.Measure(View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));

                totalHeight += viewEsc.MeasuredHeight;

                // The state is read before a toggle, so children are counted for the group that
                // will end up open: the selected group when it is closed now and about to open.
                // When it is open it is about to close, and the others are closed, so none is.
                if (!eListView.IsGroupExpanded(i) && i == grupoSel)
                {
                    for (int ii = 0; ii < eListView.ExpandableListAdapter.GetChildrenCount(i); ii++)
                    {
                        View view = eListView.ExpandableListAdapter.GetChildView(i, ii, false, null, eListView);

                        view.LayoutParameters = new ViewGroup.LayoutParams(0, 0);

                        view.Measure(listWidth, View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));

                        totalHeight += view.MeasuredHeight;
                    }
                }
            }

            ViewGroup.LayoutParams par = eListView.LayoutParameters;

            // For example: base 51, two groups of 48, selected closed group with 3 children of 30,
            // divider 1 and Count 2 gives 51 + 96 + 90 + 1 = 238.
            int altoCalculado = totalHeight + (eListView.DividerHeight * (eListView.Count - 1));

            // A total below 10 is replaced by a fixed 200.
            if (altoCalculado < 10)
                altoCalculado = 200;

            par.Height = altoCalculado;

            eListView.LayoutParameters = par;

            eListView.RequestLayout();
        }
    }
}
