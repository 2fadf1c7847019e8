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
    /// Handler type for the drawer opened and closed events of MyActionBarDrawerToggle.
    /// </summary>
    public delegate void ActionBarDrawerChangedEventHandler(object s, ActionBarDrawerEventArgs e);
}
