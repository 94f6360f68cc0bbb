/*
 * Stores and reads string values by key in one private shared-preferences file, registered as the
 * ISettings dependency for shared code.
 */
using Android.App;
using Android.Content;
using Syvavo.KeyToSteel.Core.Framework;
using System.Text;

[assembly: Xamarin.Forms.Dependency(typeof(Syvavo.KeyToSteel.Droid.Settings))]
namespace Syvavo.KeyToSteel.Droid
{
    public class Settings : ISettings
    {
        public void Set(string key, string value)
        {
            var preferences = Application.Context.GetSharedPreferences("KeyToSteel", FileCreationMode.Private);
            var editor = preferences.Edit();
            editor.PutString(key, value);
            // Commit writes synchronously, so a Get right after Set returns the new value.
            editor.Commit();
        }

        public string Get(string key)
        {
            var preferences = Application.Context.GetSharedPreferences("KeyToSteel", FileCreationMode.Private);
            // A key that was never set returns null.
            return preferences.GetString(key, null);
        }
    }
}
