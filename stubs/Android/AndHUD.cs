// Stand-in for AndHUD (AndroidHUD), the busy overlay: the overlay is a line on the phone's
// screen, kept in PhoneRuntime.Overlay while it shows.
using System;
using Android.Content;

namespace AndroidHUD
{
    public enum MaskType
    {
        None,
        Clear,
        Black
    }

    public class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();

        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black)
        {
            PhoneRuntime.ShowOverlay(status);
        }

        public void ShowSuccess(Context context, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null)
        {
            PhoneRuntime.Print("[done] " + status);
        }

        public void ShowError(Context context, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null)
        {
            PhoneRuntime.Print("[error] " + status);
        }

        public void Dismiss(Context context = null)
        {
            PhoneRuntime.ShowOverlay(null);
        }
    }
}
