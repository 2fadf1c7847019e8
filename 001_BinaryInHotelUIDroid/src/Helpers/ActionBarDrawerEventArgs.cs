/*
 * Event data for drawer events: the drawer view, its slide offset and an integer new state.
 */
using Android.Views;
using Binary.InHotel.UI.Droid.Activities;
using System;

namespace Binary.InHotel.UI.Droid.Helpers
{
    public class ActionBarDrawerEventArgs : EventArgs
    {
        
        #region PROPIEDADES
        public View DrawerView { get; set; }
        public float SlideOffset { get; set; }
        public int NewState { get; set; }
        #endregion
    }
}
