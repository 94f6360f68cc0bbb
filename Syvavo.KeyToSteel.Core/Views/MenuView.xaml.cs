/*
 * Drives the side menu: a MenuViewModel becomes the binding context, and each item selection is
 * dispatched by the item's name to navigation through the shared RootView.Instance. Home and About
 * navigate inside the switch. The search entries first return home and then push a new page.
 * Language opens an action sheet and switches the Localizer only when the user picks a different
 * language, then refreshes the menu's view model.
 */
using Xamarin.Forms;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.ViewModels;
using System.Threading.Tasks;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MenuView
    {
        public MenuView()
        {
            InitializeComponent();

            BindingContext = new MenuViewModel() ;
        }

        public MenuViewModel ViewModel => BindingContext as MenuViewModel;

        private async void MenuListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as HomeMenuItem;

            // Clearing the selection lets the same item be tapped again later; doing so raises
            // this handler again with a null item, which the null check below ignores.
            MenuListView.SelectedItem = null;

            if (item == null)
                return;

            // Only the search cases set page, and an unrecognised name does nothing.
            Page page = null;

            switch (item.Name)
            {
                case "Home":
                {
                    await RootView.Instance.GoHome();
                    break;
                }
                case "RegularSearch":
                {
                    page = new RegularSearchView();
                    break;
                }
                case "AdvancedSearch":
                {
                    page = new AdvancedSearchView();
                    break;
                }
                case "SupplierSearch":
                {
                    page = new SupplierSearchView();
                    break;
                }
                case "Language":
                {
                    await ChangeLanguage();
                    break;
                }
                case "About":
                {
                    await RootView.Instance.Navigate(new AboutView());
                    break;
                }
            }

            // Returning home first puts the search page directly above home rather than above
            // whatever page is open.
            if(page != null)
            {
                await RootView.Instance.GoHome();
                await RootView.Instance.Navigate(page);
            }
        }
        
        private async Task ChangeLanguage()
        {
            var result = await RootView.Instance.DisplayActionSheet("Language", "Cancel", null, "English / انگلیسی", "Persian / فارسی");

            // A cancelled sheet or any other result leaves language null, so nothing changes.
            string language = null;
            switch (result)
            {
                case "English / انگلیسی":
                {
                    language = "En";
                    break;
                }
                case "Persian / فارسی":
                {
                    language = "Fa";
                    break;
                }
            }

            // Picking the current language skips the home navigation and refresh, and Refresh runs
            // after SetLanguage so it sees the new language.
            if (language != null && language != Localizer.Instance.Language)
            {
                await RootView.Instance.GoHome();
                Localizer.Instance.SetLanguage(language);
                ViewModel.Refresh();
            }
        }
    }
}
