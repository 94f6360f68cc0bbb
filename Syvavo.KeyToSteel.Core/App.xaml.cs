/*
 * Starts the Xamarin.Forms app with the shared root view as its main page and fetches a platform
 * HUD provider lazily.
 */
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core
{
    public partial class App : Application
    {
        private Framework.IHUDProvider _hud;

        public App()
        {
            InitializeComponent();

            MainPage = Views.RootView.Instance;
        }

        public static new App Current => (App)Application.Current;

        /// <summary>
        /// Resolved on first access and cached; a null result is not cached, so the next access
        /// asks DependencyService again.
        /// </summary>
        public Framework.IHUDProvider Hud => _hud ?? (_hud = DependencyService.Get<Framework.IHUDProvider>());
    }
}
