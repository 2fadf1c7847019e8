// Stand-in for Mono.Android (Android.Widget): text, image, rating and progress views; adapter views that ask their
// adapter for item views whenever it is set or changes; toasts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Imitates Android widgets. Text, image, progress and rating views keep what is set on them,
    /// and toasts go to Device.ShowToast. Adapter views rebuild all their item views from the
    /// adapter on the main looper whenever the adapter is set or signals a change. An expandable
    /// list is turned into one flat row list through an inner adapter. Nothing is recycled or
    /// scrolled.
    /// </summary>
    public enum ToastLength { Short = 0, Long = 1 }
    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

    public class Toast : Java.Lang.Object
    {
        internal string Text;

        /// <summary>
        /// The duration is ignored in this stub.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { Text = text };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast { Text = context.GetString(resId) };

        public void Show() => Device.ShowToast(Text);
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TextView : View
    {
        string texto = "";

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal Color? TextColor;
        internal TypefaceStyle Style;

        public string Text { get { return texto; } set { texto = value ?? ""; } }
        /// <summary>
        /// Only the plain string is kept in this stub, so spans set through this property are lost,
        /// unlike Android.
        /// </summary>
        public Java.Lang.ICharSequence TextFormatted { get { return new Android.Text.SpannedString(texto); } set { texto = value?.ToString() ?? ""; } }
        public string Hint { get; set; }

        public void SetTextColor(Color color) { TextColor = color; }
        /// <summary>
        /// Only the style is kept in this stub and the typeface is dropped, while SetTextAppearance
        /// below does nothing.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) { Style = style; }
        public void SetTextAppearance(Context context, int resId) { }

        internal override void ApplyAttribute(string name, string value)
        {
            if (name == "text") Text = AppFiles.Text(value);
            else if (name == "hint") Hint = AppFiles.Text(value);
            else base.ApplyAttribute(name, value);
        }

        internal override string Describe()
        {
            string s = Text.Length > 0 ? "\"" + Text + "\"" : Hint != null ? "hint \"" + Hint + "\"" : null;
            // The look the app sets: typeface style, text colour, background drawable.
            if (Style != TypefaceStyle.Normal) s += " " + Style.ToString().ToLower();
            if (TextColor != null) s += " color " + TextColor;
            if (BackgroundResource != 0) s += " background @drawable/" + AppFiles.Name("Drawable", BackgroundResource);
            return s?.TrimStart();
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        internal int ImageResource;
        internal Drawable Drawable;

        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public void SetImageResource(int resId) { ImageResource = resId; Drawable = null; }
        public void SetImageDrawable(Drawable drawable) { Drawable = drawable; ImageResource = 0; }
        /// <summary>
        /// Ignored in this stub, since nothing is drawn.
        /// </summary>
        public void SetScaleType(ScaleType scaleType) { }

        internal override void ApplyAttribute(string name, string value)
        {
            if (name == "src") ImageResource = AppFiles.Id("Drawable", value.Split('/').Last());
            else base.ApplyAttribute(name, value);
        }

        internal override string Describe()
        {
            if (Drawable != null) return "image " + Drawable;
            if (ImageResource == 0) return null;
            string plataforma = typeof(Android.Resource.Drawable).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == ImageResource)?.Name;
            return "image " + (plataforma != null ? "@android:drawable/" + plataforma : "@drawable/" + (AppFiles.Name("Drawable", ImageResource) ?? ImageResource.ToString()));
        }

        public sealed class ScaleType : Java.Lang.Object
        {
            ScaleType() { }
            public static ScaleType CenterCrop { get; } = new ScaleType();
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Both are kept as given in this stub, while Android clamps the progress to the range up
        /// to Max.
        /// </summary>
        public int Progress { get; set; }
        public int Max { get; set; } = 100;

        internal override string Describe() => "progress " + Progress + "/" + Max;
    }

    public class AbsSeekBar : ProgressBar
    {
        public AbsSeekBar(Context context) : base(context) { }
        public AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RatingBar : AbsSeekBar
    {
        public RatingBar(Context context) : base(context) { }
        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Any value is kept here, while Android keeps the rating between 0 and the number of
        /// stars, rounded to the step size.
        /// </summary>
        public float Rating { get; set; }
        public int NumStars { get; set; } = 5;

        internal override void ApplyAttribute(string name, string value)
        {
            if (name == "rating") Rating = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            else if (name == "numStars") NumStars = int.Parse(value);
            else base.ApplyAttribute(name, value);
        }

        internal override string Describe() => "rating " + Rating.ToString(System.Globalization.CultureInfo.InvariantCulture) + "/" + NumStars;
    }

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => new Java.Lang.Object { Value = this[position] };
    }

    public interface IExpandableListAdapter
    {
        int GroupCount { get; }
        bool HasStableIds { get; }
        int GetChildrenCount(int groupPosition);
        Java.Lang.Object GetGroup(int groupPosition);
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetGroupId(int groupPosition);
        long GetChildId(int groupPosition, int childPosition);
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        internal event Action Changed;

        public abstract int GroupCount { get; }
        public abstract bool HasStableIds { get; }
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);

        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public abstract class AdapterView : ViewGroup
    {
        bool pendiente;
        IAdapter adaptador;
        int seleccionAvisada = -1;

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public int Count => adaptador?.Count ?? 0;
        public int SelectedItemPosition { get; internal set; } = -1;

        internal IAdapter RawAdapter
        {
            get { return adaptador; }
            set
            {
                if (adaptador is BaseAdapter viejo) viejo.Changed -= DataChanged;
                adaptador = value;
                SelectedItemPosition = seleccionAvisada = -1;
                if (value is BaseAdapter nuevo) nuevo.Changed += DataChanged;
                DataChanged();
            }
        }

        // Like a layout pass: the item views are asked for after the current UI work.
        internal void DataChanged()
        {
            if (pendiente) return;
            pendiente = true;
            Android.OS.Looper.Main.Post(Refresh);
        }

        internal void Refresh()
        {
            pendiente = false;
            RemoveAllViews();
            for (int i = 0; i < Count; i++)
            {
                // On every refresh, this stub asks for every position with no view to reuse, while
                // Android binds only the rows on screen and passes recycled views.
                var v = adaptador.GetView(i, null, this);
                if (v != null)
                {
                    v.Parent?.RemoveView(v);
                    AddView(v);
                }
            }
            AfterRefresh();
        }

        internal virtual void AfterRefresh() { }

        // How the host labels the item view at a child index: its position, * when selected or checked.
        internal virtual string ItemLabel(int index) => "[" + index + (index == SelectedItemPosition || index == CheckedPosition ? "*]" : "]");

        internal virtual int CheckedPosition => -1;

        internal void ItemSelectedIfChanged()
        {
            if (SelectedItemPosition == seleccionAvisada || SelectedItemPosition >= Count) return;
            seleccionAvisada = SelectedItemPosition;
            if (SelectedItemPosition >= 0)
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(SelectedItemPosition), SelectedItemPosition, adaptador.GetItemId(SelectedItemPosition)));
        }

        // The host taps the item at a position.
        internal virtual bool PerformItemClick(int position)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, GetChildAt(position), position, adaptador.GetItemId(position)));
            return true;
        }

        // The host selects the item at a position.
        internal void Select(int position)
        {
            SelectedItemPosition = position;
            ItemSelectedIfChanged();
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ChoiceMode ChoiceMode { get; set; }
        /// <summary>
        /// Kept in any choice mode in this stub, while Android reports a checked position only in
        /// single choice mode.
        /// </summary>
        public int CheckedItemPosition { get; private set; } = -1;

        public void SetItemChecked(int position, bool value)
        {
            if (value) CheckedItemPosition = position;
            else if (CheckedItemPosition == position) CheckedItemPosition = -1;
            // Outside a layout pass this marks the data changed: the rows are bound again.
            DataChanged();
        }

        /// <summary>
        /// Ignored in this stub, since nothing scrolls.
        /// </summary>
        public void SmoothScrollToPosition(int position) { }

        internal override int CheckedPosition => CheckedItemPosition;

        internal override bool PerformItemClick(int position)
        {
            // Multiple choice mode leaves the checks unchanged in this stub, while Android toggles
            // the tapped item's check.
            if (ChoiceMode == ChoiceMode.Single) CheckedItemPosition = position;
            return base.PerformItemClick(position);
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public IListAdapter Adapter { get { return (IListAdapter)RawAdapter; } set { RawAdapter = value; } }
        public int DividerHeight { get; set; } = 1;
    }

    public class ExpandableListView : ListView
    {
        IExpandableListAdapter adaptador;
        readonly HashSet<int> abiertos = new HashSet<int>();

        public ExpandableListView(Context context) : base(context) { }
        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<GroupClickEventArgs> GroupClick;
        public event EventHandler<ChildClickEventArgs> ChildClick;

        public IExpandableListAdapter ExpandableListAdapter => adaptador;

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            if (adaptador is BaseExpandableListAdapter viejo) viejo.Changed -= DataChanged;
            adaptador = adapter;
            abiertos.Clear();
            if (adapter is BaseExpandableListAdapter nuevo) nuevo.Changed += DataChanged;
            // The inherited Adapter setter also takes any list adapter on this view in this stub,
            // while Android's ExpandableListView throws when given a plain list adapter.
            Adapter = adapter == null ? null : new Conector(this);
        }

        public bool IsGroupExpanded(int groupPosition) => abiertos.Contains(groupPosition);

        public bool ExpandGroup(int groupPosition)
        {
            if (!abiertos.Add(groupPosition)) return false;
            DataChanged();
            return true;
        }

        public bool CollapseGroup(int groupPosition)
        {
            if (!abiertos.Remove(groupPosition)) return false;
            DataChanged();
            return true;
        }

        // Flat positions: each group, followed by its children while expanded.
        List<(int grupo, int hijo)> Filas()
        {
            var filas = new List<(int, int)>();
            for (int g = 0; adaptador != null && g < adaptador.GroupCount; g++)
            {
                filas.Add((g, -1));
                if (abiertos.Contains(g))
                    for (int c = 0; c < adaptador.GetChildrenCount(g); c++) filas.Add((g, c));
            }
            return filas;
        }

        internal override string ItemLabel(int index)
        {
            var filas = Filas();
            if (index >= filas.Count) return "[?]";
            var (g, c) = filas[index];
            return "[" + g + (c < 0 ? "" : "." + c) + (index == CheckedItemPosition ? "*]" : "]");
        }

        internal int FlatPosition(int group, int child) => Filas().IndexOf((group, child));

        // The host taps a group: the handler, or else the default expand/collapse.
        internal void PerformGroupClick(int group)
        {
            var v = GetChildAt(FlatPosition(group, -1));
            if (GroupClick != null)
            {
                var args = new GroupClickEventArgs(this, v, group, adaptador.GetGroupId(group));
                GroupClick(this, args);
                if (args.Handled) return;
            }
            if (IsGroupExpanded(group)) CollapseGroup(group); else ExpandGroup(group);
        }

        internal bool PerformChildClick(int group, int child)
        {
            if (ChildClick == null) return false;
            var v = GetChildAt(FlatPosition(group, child));
            ChildClick(this, new ChildClickEventArgs(this, v, group, child, adaptador.GetChildId(group, child)));
            return true;
        }

        internal override bool PerformItemClick(int position)
        {
            var (g, c) = Filas()[position];
            if (c < 0) { PerformGroupClick(g); return true; }
            return PerformChildClick(g, c);
        }

        sealed class Conector : BaseAdapter
        {
            readonly ExpandableListView lista;
            internal Conector(ExpandableListView lista) { this.lista = lista; }

            public override int Count => lista.Filas().Count;
            public override Java.Lang.Object GetItem(int position) => null;
            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var filas = lista.Filas();
                var (g, c) = filas[position];
                var a = lista.adaptador;
                return c < 0 ? a.GetGroupView(g, lista.abiertos.Contains(g), convertView, parent)
                             : a.GetChildView(g, c, c == a.GetChildrenCount(g) - 1, convertView, parent);
            }
        }

        public class GroupClickEventArgs : EventArgs
        {
            public GroupClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, long id) { Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; Id = id; }
            public bool Handled { get; set; } = true;
            public ExpandableListView Parent { get; }
            public View ClickedView { get; }
            public int GroupPosition { get; }
            public long Id { get; }
        }

        public class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id) { Parent = parent; ClickedView = clickedView; GroupPosition = groupPosition; ChildPosition = childPosition; Id = id; }
            public bool Handled { get; set; } = true;
            public ExpandableListView Parent { get; }
            public View ClickedView { get; }
            public int GroupPosition { get; }
            public int ChildPosition { get; }
            public long Id { get; }
        }
    }

    public abstract class AbsSpinner : AdapterView
    {
        protected AbsSpinner(Context context) : base(context) { }
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public ISpinnerAdapter Adapter { get { return (ISpinnerAdapter)RawAdapter; } set { RawAdapter = value; } }

        public void SetSelection(int position) => SetSelection(position, false);

        // Like Android, the listener hears of a new selection on the next layout pass.
        public void SetSelection(int position, bool animate)
        {
            SelectedItemPosition = position;
            Android.OS.Looper.Main.Post(ItemSelectedIfChanged);
        }

        internal override void AfterRefresh()
        {
            if (Count == 0) SelectedItemPosition = -1;
            else if (SelectedItemPosition < 0 || SelectedItemPosition >= Count) SelectedItemPosition = 0;
            ItemSelectedIfChanged();
        }
    }

    public class Gallery : AbsSpinner
    {
        public Gallery(Context context) : base(context) { }
        public Gallery(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Both are ignored in this stub, since nothing is drawn or animated.
        /// </summary>
        public void SetUnselectedAlpha(float unselectedAlpha) { }
        public void SetAnimationDuration(int animationDurationMillis) { }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h) { }
        }
    }
}
