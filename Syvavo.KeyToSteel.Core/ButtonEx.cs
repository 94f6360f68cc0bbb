/*
 * Button that pulses on each click: its Clicked handler scales it to 1.2, then back to 1, taking
 * 100 ms per step.
 */
using System;
using Syvavo.KeyToSteel.Core.Framework;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core
{
    public class ButtonEx : Button
    {
        public ButtonEx()
        {
            Clicked += async (sender, e) =>
            {
                var btn = (ButtonEx)sender;
                await btn.ScaleTo(1.2, 100);
                await btn.ScaleTo(1, 100);
            };
        }
    }
}
