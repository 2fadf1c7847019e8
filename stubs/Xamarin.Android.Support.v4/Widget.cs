// Stand-in for Xamarin.Android.Support.v4 (Android.Support.V4.View, .Widget): GravityCompat and the DrawerLayout,
// whose drawer (a child with layout_gravity start/end) opens and closes and tells its listener.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
    public class GravityCompat : Java.Lang.Object
    {
        public const int Start = 8388611;
        public const int End = 8388613;
    }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        IDrawerListener oyente;
        readonly HashSet<Android.Views.View> abiertos = new HashSet<Android.Views.View>();

        public DrawerLayout(Context context) : base(context) { }
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public interface IDrawerListener
        {
            void OnDrawerClosed(Android.Views.View drawerView);
            void OnDrawerOpened(Android.Views.View drawerView);
            void OnDrawerSlide(Android.Views.View drawerView, float slideOffset);
            void OnDrawerStateChanged(int newState);
        }

        public void SetDrawerListener(IDrawerListener listener) { oyente = listener; }
        /// <summary>
        /// Does nothing in this stub, while the library sets the shadow drawable drawn beside the
        /// drawer.
        /// </summary>
        public void SetDrawerShadow(int resId, int gravity) { }

        bool EsCajon(Android.Views.View v) => v != null && v.Parent == this && v.LayoutGravity != null;

        Android.Views.View Cajon(int gravity)
        {
            string[] lados = gravity == Android.Support.V4.View.GravityCompat.End || gravity == 5 ? new[] { "end", "right" } : new[] { "start", "left" };
            return base.ShownChildren.FirstOrDefault(c => EsCajon(c) && lados.Any(l => c.LayoutGravity.Contains(l)));
        }

        Android.Views.View Comprobar(Android.Views.View v, object como)
        {
            if (!EsCajon(v)) throw new Java.Lang.IllegalArgumentException("No drawer view found with " + como);
            return v;
        }

        public bool IsDrawerOpen(Android.Views.View drawer) => abiertos.Contains(drawer);
        public bool IsDrawerOpen(int gravity) => abiertos.Contains(Cajon(gravity));
        /// <summary>
        /// Same as IsDrawerOpen in this stub, while in the library a drawer only partly slid out
        /// already counts as visible.
        /// </summary>
        public bool IsDrawerVisible(Android.Views.View drawer) => IsDrawerOpen(drawer);
        public bool IsDrawerVisible(int gravity) => IsDrawerOpen(gravity);

        public void OpenDrawer(Android.Views.View drawerView) => Mover(Comprobar(drawerView, drawerView), true);
        public void OpenDrawer(int gravity) => Mover(Comprobar(Cajon(gravity), "gravity " + gravity), true);
        public void CloseDrawer(Android.Views.View drawerView) => Mover(Comprobar(drawerView, drawerView), false);
        public void CloseDrawer(int gravity) => Mover(Comprobar(Cajon(gravity), "gravity " + gravity), false);

        // The drawer settles after the current UI work (its slide), then the listener hears of it.
        void Mover(Android.Views.View cajon, bool abrir)
        {
            // Only opened and closed reach the listener in this stub, while the library also
            // reports slide offsets and state changes.
            Looper.Main.Post(() =>
            {
                if (abrir ? !abiertos.Add(cajon) : !abiertos.Remove(cajon)) return;
                if (abrir) oyente?.OnDrawerOpened(cajon);
                else oyente?.OnDrawerClosed(cajon);
            });
        }

        // A closed drawer is not shown.
        internal override IEnumerable<Android.Views.View> ShownChildren => base.ShownChildren.Where(c => !EsCajon(c) || abiertos.Contains(c)).ToList();

        internal override bool HostDrawer(bool open)
        {
            var cajon = base.ShownChildren.FirstOrDefault(EsCajon);
            if (cajon == null) return false;
            Mover(cajon, open);
            return true;
        }
    }
}
