/*
 * An ImageView whose height is forced to match its measured width, so it always lays out as a
 * square.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using System;

namespace Binary.InHotel.UI.Droid.Helpers
{
    public class SquareImageView : ImageView
    {
        public SquareImageView(Context context, IAttributeSet attrs)
            : base(context, attrs) { }

        public SquareImageView(Context context)
            : base(context) { }

        /// <summary>
        /// Constructor the Xamarin runtime uses when it wraps an existing Java instance.
        /// </summary>
        protected SquareImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            // The base pass sets the width, which is then reused as the height; a measured 200x80
            // becomes 200x200.
            this.SetMeasuredDimension(this.MeasuredWidth, this.MeasuredWidth);
        }
    }
}
