/*
 * Lazily creates a single master-detail root that holds the menu as master and a navigation stack,
 * seeded with the main page, as detail. Navigation methods push or pop that stack and then close
 * the menu pane except on tablets.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public class RootView : MasterDetailPage
    {
        private readonly NavigationPage _navigationPage;
        private static RootView _instance;

        private RootView()
        {
            Master = new MenuView();
            _navigationPage = new NavigationPage();
            Detail = _navigationPage;
            // A constructor cannot await, so the push of the main page is started without waiting
            // for it.
            _navigationPage.PushAsync(new MainView());
        }

        public static RootView Instance
        {
            get { return _instance ?? (_instance = new RootView()); }
        }

        public async Task Navigate(Page view)
        {
            await _navigationPage.PushAsync(view);
            // On tablets the menu pane stays visible beside the detail; on other idioms it is
            // hidden so the new page shows.
            if (Device.Idiom != TargetIdiom.Tablet)
                IsPresented = false;
        }

        public async Task GoHome()
        {
            await _navigationPage.PopToRootAsync();
            if (Device.Idiom != TargetIdiom.Tablet)
                IsPresented = false;
        }
    }
}
