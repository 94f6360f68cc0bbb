/*
 * Shows a progress overlay with a message after a 100 ms delay and hides it on Dispose, so
 * wrapping short work in a using block may never show the overlay at all.
 */
using System;
using System.Threading.Tasks;
using Syvavo.KeyToSteel.Core.Framework;

namespace Syvavo.KeyToSteel.Core
{
    public class HUD : IDisposable
    {
        private bool _cancel = false;

        public HUD(string message)
        {
            StartHUD(message);
        }

        public HUD() : this("لطفا کمی صبر نمایید")
        {

        }

        async void StartHUD(string message)
        {
            await Task.Delay(100);
            // If Dispose ran during the delay, the overlay is not shown, and the flag is reset for
            // later checks.
            if (_cancel)
            {
                _cancel = false;
                return;
            }
            _cancel = false;
            App.Current.Hud.DisplayProgress(message);
        }

        public void Dispose()
        {
            _cancel = true;
            App.Current.Hud.Dismiss();
        }
    }
}
