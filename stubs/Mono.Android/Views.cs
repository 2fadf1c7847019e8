// Stand-in for Mono.Android (Android.Views): views that keep what the app sets on them, view groups, layout
// inflation from the app's Resources/layout files, options menus read from Resources/menu.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Imitates Android views as plain objects that keep what the app sets on them. Layouts and
    /// menus are built at run time by reading the app's XML through AppFiles, not from compiled
    /// resources.
    /// </summary>
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum LayerType { None, Software, Hardware }
    public enum WindowFeatures { NoTitle = 1 }
    public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }

    public class ContextThemeWrapper : ContextWrapper
    {
    }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) { }

        // What the host shows: the layout element and the id's name.
        internal string Element;
        internal string IdName;
        internal string LayoutGravity;
        internal Color? BackgroundColor;
        internal int BackgroundResource;

        public Context Context { get; internal set; }
        public int Id { get; set; } = -1;
        public ViewGroup Parent { get; internal set; }
        public ViewStates Visibility { get; set; }
        public Java.Lang.Object Tag { get; set; }
        public bool Focusable { get; set; }
        public bool Enabled { get; set; } = true;
        /// <summary>
        /// A new view already has these parameters in this stub, while on Android they stay null
        /// until the view is added to a parent or inflated with one.
        /// </summary>
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(-1, -2);
        /// <summary>
        /// Always 0 in this stub, since nothing is laid out, unlike Android's laid-out size.
        /// </summary>
        public int Width => 0;
        public int Height => 0;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }

        public event EventHandler Click;

        public bool PerformClick()
        {
            if (Click == null) return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Takes the spec's size whatever its mode, so an unspecified spec of 0 gives 0.
            // Android's default instead uses the suggested minimum size for an unspecified spec.
            SetMeasuredDimension(widthMeasureSpec & 0x3fffffff, heightMeasureSpec & 0x3fffffff);
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        /// <summary>
        /// These calls are ignored in this stub, since nothing is laid out or drawn.
        /// </summary>
        public void RequestLayout() { }
        public void SetBackgroundColor(Color color) { BackgroundColor = color; }
        public void SetBackgroundResource(int resid) { BackgroundResource = resid; }
        public void SetPadding(int left, int top, int right, int bottom) { }
        public void SetLayerType(LayerType layerType, Paint paint) { }

        public View FindViewById(int id) => id == -1 ? null : FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        // Attributes of a layout element (android: namespace, local names).
        internal virtual void ApplyAttribute(string name, string value)
        {
            switch (name)
            {
                case "id":
                    IdName = value.Substring(value.IndexOf('/') + 1);
                    int id = AppFiles.Id("Id", IdName);
                    Id = id != 0 ? id : -1;
                    break;
                case "visibility":
                    Visibility = value == "gone" ? ViewStates.Gone : value == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
                    break;
                case "layout_gravity":
                    LayoutGravity = value;
                    break;
            }
        }

        internal virtual void FinishInflate() { }

        // The children the host shows (a closed drawer hides its drawer view).
        internal virtual IEnumerable<View> ShownChildren => Enumerable.Empty<View>();

        // The drawer layout opens/closes its drawer for the host.
        internal virtual bool HostDrawer(bool open) => false;

        // What the host prints for this view, after its type and id.
        internal virtual string Describe() => null;

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> hijos = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public View GetChildAt(int index) => index >= 0 && index < hijos.Count ? hijos[index] : null;

        public void AddView(View child)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            child.Parent = this;
            hijos.Add(child);
        }

        public void RemoveView(View child)
        {
            if (hijos.Remove(child)) child.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var h in hijos) h.Parent = null;
            hijos.Clear();
        }

        public void SetClipChildren(bool clipChildren) { }
        public void SetClipToPadding(bool clipToPadding) { }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var h in hijos.ToList())
            {
                var v = h.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }

        internal override IEnumerable<View> ShownChildren => hijos.ToList();

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        internal LayoutInflater(Context context) { Context = context; }

        public Context Context { get; }


        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var xml = AppFiles.Xml("layout", "Layout", resource);
            if (xml.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new Android.Views.InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                foreach (var e in xml.Elements()) Crear(e, root);
                return root;
            }
            var view = Crear(xml, null);
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }

        View Crear(XElement e, ViewGroup padre)
        {
            string nombre = e.Name.LocalName;
            View view;
            if (nombre == "include")
            {
                string layout = ((string)e.Attribute("layout") ?? "").Split('/').Last();
                // An included layout whose root is <merge> throws here, because it is inflated
                // without a root, while Android adds its children to the including parent.
                view = Inflate(AppFiles.Id("Layout", layout), null);
            }
            else
            {
                view = Nueva(Tipo(nombre));
                view.Element = nombre.Split('.').Last();
            }
            foreach (var a in e.Attributes().Where(a => a.Name.Namespace == AppFiles.AndroidNs))
                view.ApplyAttribute(a.Name.LocalName, a.Value);
            if (view is ViewGroup grupo && nombre != "include")
                foreach (var h in e.Elements()) Crear(h, grupo);
            view.FinishInflate();
            padre?.AddView(view);
            return view;
        }

        View Nueva(Type tipo)
        {
            var ctor = tipo.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            if (ctor != null) return (View)ctor.Invoke(new object[] { Context, null });
            return (View)Activator.CreateInstance(tipo, Context);
        }

        static readonly Dictionary<string, Type> tipos = new Dictionary<string, Type>();

        // Short names are the platform's widgets; dotted names are looked up, ignoring case, in the loaded assemblies.
        static Type Tipo(string nombre)
        {
            lock (tipos)
            {
                if (tipos.TryGetValue(nombre, out var t)) return t;
                var mono = typeof(View).Assembly;
                if (nombre.Contains('.'))
                    t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(nombre, false, true)).FirstOrDefault(x => x != null && typeof(View).IsAssignableFrom(x));
                else
                    t = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => mono.GetType(ns + nombre)).FirstOrDefault(x => x != null && typeof(View).IsAssignableFrom(x) && !x.IsAbstract);
                // An unknown element name becomes a FrameLayout in this stub, while Android's
                // inflater throws when it cannot find the class.
                t ??= typeof(Android.Widget.FrameLayout);
                tipos[nombre] = t;
                return t;
            }
        }
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }

    public interface IMenu
    {
        int Size();
        IMenuItem GetItem(int index);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        void Clear();
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
        bool IsVisible { get; }
        IMenuItem SetVisible(bool visible);
        IMenuItem SetTitle(string title);
        IMenuItem SetIcon(int iconRes);
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal string IdName;
        internal int Icon;
        public int ItemId { get; internal set; }
        public string Title { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes; return this; }
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();
        public int Size() => Items.Count;
        public IMenuItem GetItem(int index) => Items[index];
        public void Clear() => Items.Clear();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem { ItemId = itemId, IdName = AppFiles.Name("Id", itemId) };
            item.SetTitle(title);
            Items.Add(item);
            return item;
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater() { }

        public void Inflate(int menuRes, IMenu menu)
        {
            // Items inside a submenu are added straight to the top menu in this stub, while
            // Android gives them a submenu of their own.
            foreach (var e in AppFiles.Xml("menu", "Menu", menuRes).Descendants("item"))
            {
                string id = ((string)e.Attribute(AppFiles.AndroidNs + "id") ?? "").Split('/').Last();
                var item = (MenuItem)menu.Add(0, AppFiles.Id("Id", id), 0, AppFiles.Text((string)e.Attribute(AppFiles.AndroidNs + "title")));
                item.IdName = id;
                item.Icon = AppFiles.Id("Drawable", ((string)e.Attribute(AppFiles.AndroidNs + "icon") ?? "").Split('/').Last());
                item.SetVisible((string)e.Attribute(AppFiles.AndroidNs + "visible") != "false");
            }
        }
    }
}
