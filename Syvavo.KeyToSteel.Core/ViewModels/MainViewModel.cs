using Syvavo.KeyToSteel.Core.Framework;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    public class MainViewModel : ModelBase
    {
        public MainViewModel()
        {
            // The home page stays open across a language change, so its title is read again.
            MessagingCenter.Subscribe<Localizer, string>(this, "LanguageChanged", (sender, language) => OnPropertyChanged(nameof(Title)));
        }

        public string Title => Localizer.Instance.GetString("Key to Steel");
    }
}
