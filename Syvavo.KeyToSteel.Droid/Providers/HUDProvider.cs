/*
 * Shows Android progress, success and error overlays through the shared AndHUD instance on the
 * Forms context, behind a black mask, registered as the IHUDProvider dependency; the progress
 * overlay stays until Dismiss is called, while success and error overlays close themselves after
 * one second.
 */
using AndroidHUD;
using Syvavo.KeyToSteel.Core.Framework;
using System;
using Xamarin.Forms;

[assembly: Dependency(typeof(Syvavo.KeyToSteel.Droid.Providers.HUDProvider))]
namespace Syvavo.KeyToSteel.Droid.Providers
{
    public class HUDProvider : IHUDProvider
    {
        public void DisplayProgress(string message)
        {
            AndHUD.Shared.Show(Forms.Context, message, -1, MaskType.Black);
        }

        public void DisplaySuccess(string message)
        {
            AndHUD.Shared.ShowSuccess(Forms.Context, message, MaskType.Black, TimeSpan.FromSeconds(1));
        }

        public void DisplayError(string message)
        {
            AndHUD.Shared.ShowError(Forms.Context, message, MaskType.Black, TimeSpan.FromSeconds(1));
        }

        public void Dismiss()
        {
            AndHUD.Shared.Dismiss(Forms.Context);
        }
    }
}
