/*
 * Pass-through activity: on creation it starts MainActivity with no transition animation and
 * finishes, and NoHistory keeps it out of the back stack.
 */
using Android.App;
using Android.Widget;
using Android.OS;

namespace Binary.InHotel.UI.Droid.Activities
{
    [Activity(Label = "AjustesCambioIdioma", NoHistory = true)]
    public class AjustesCambioIdioma : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            StartActivity(typeof(MainActivity));
            OverridePendingTransition(0, 0);
            Finish();
        }
    }
}
