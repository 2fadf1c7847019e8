/*
 * Lets activity code react to drawer open, close, slide and state changes by subscribing to events
 * instead of subclassing the toggle. Each override builds an ActionBarDrawerEventArgs carrying
 * only what its callback provides (the drawer view, the slide offset, or the new state) and then
 * calls the base method, so the toggle still updates its indicator. MainActivity subscribes to
 * DrawerClosed, to run its pending navigation, and to DrawerOpened, to hide its action items.
 */
using Android.Content.Res;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Support.V4;
using Android.Support.V4.View;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using static Android.Support.V4.Widget.DrawerLayout;

namespace Binary.InHotel.UI.Droid.Helpers
{
    /// <summary>
    /// One signature shared by all four events; the args fields that are filled depend on which
    /// callback raised them.
    /// </summary>
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);

    /// <summary>
    /// Drawer toggle that raises each drawer change as an event before the base handling runs.
    /// </summary>
    public class MyActionBarDrawerToggle : Android.Support.V4.App.ActionBarDrawerToggle
    {
        public event ActionBarDrawerChangedEventHandler DrawerClosed;
        public event ActionBarDrawerChangedEventHandler DrawerOpened;
        public event ActionBarDrawerChangedEventHandler DrawerSlide;
        public event ActionBarDrawerChangedEventHandler DrawerStateChanged;

        public MyActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : base(activity, drawerLayout, drawerImageRes, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public override void OnDrawerClosed(View drawerView)
        {
            // An event with no subscribers is null, and invoking it would throw, so each override
            // checks before raising.
            if (null != DrawerClosed)
                DrawerClosed(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
            base.OnDrawerClosed(drawerView);
        }

        public override void OnDrawerOpened(View drawerView)
        {
            if (null != DrawerOpened)
                DrawerOpened(this, new ActionBarDrawerEventArgs { DrawerView = drawerView });
            base.OnDrawerOpened(drawerView);
        }

        public override void OnDrawerSlide(View drawerView, float slideOffset)
        {
            if (null != DrawerSlide)
                DrawerSlide(this, new ActionBarDrawerEventArgs { DrawerView = drawerView, SlideOffset = slideOffset });
            base.OnDrawerSlide(drawerView, slideOffset);
        }

        /// <summary>
        /// The state callback gives no view, so DrawerView is left unset in these args.
        /// </summary>
        public override void OnDrawerStateChanged(int newState)
        {
            if (null != DrawerStateChanged)
                DrawerStateChanged(this, new ActionBarDrawerEventArgs { NewState = newState });
            base.OnDrawerStateChanged(newState);
        }
    }
}
