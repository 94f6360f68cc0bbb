using Android.App;
using Android.OS;
using Syvavo.KeyToSteel.Core;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Syvavo.KeyToSteel.Droid
{
    [Activity(Label = "Key to Steel", MainLauncher = true)]
    public class MainActivity : FormsApplicationActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Forms must be set up before App is built: its pages read the registered services.
            Forms.Init(this, bundle);
            LoadApplication(new App());
        }
    }
}
