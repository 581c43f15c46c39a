/*
 * Leanback row header that carries an optional drawable resource id alongside its id and name.
 */
using Android.Runtime;
using AndroidX.Leanback.Widget;

namespace PlayTubeTv.Ui.Models
{
    public class IconHeaderItem : HeaderItem
    {
        /// <summary>
        /// Used by the Xamarin runtime when wrapping an existing Java object.
        /// </summary>
        protected IconHeaderItem(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IconHeaderItem(string name) : base(name)
        {
        }

        public IconHeaderItem(long id, string name) : base(id, name)
        {
        }

        public IconHeaderItem(long id, string name, int iconResId) : base(id, name)
        {
            MIconResId = iconResId;
        }

        public static readonly int IconNone = -1;
        /// <summary>
        /// Stays at IconNone unless an icon is given. The field initializer runs before the
        /// constructor body, so the icon argument wins.
        /// </summary>
        private int MIconResId = IconNone;

        public int GetIconResId()
        {
            return MIconResId;
        }

        public void SetIconResId(int iconResId)
        {
            MIconResId = iconResId;
        }
    }
}
