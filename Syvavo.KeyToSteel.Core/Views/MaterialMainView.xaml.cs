/*
 * Shows a material's main page, bound to a view model built from the material and its steel group.
 * Tapping a list entry that is a page opens it through the root view, unless the page or its
 * binding context reports that navigation is not allowed.
 */
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syvavo.KeyToSteel.Core.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaterialMainView : ContentPage
    {
        public MaterialMainView(Material material, SteelGroup steelGroup)
        {
            InitializeComponent();

            BindingContext = new MaterialViewMainViewModel(material, steelGroup);
        }

        private async void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var page = e.SelectedItem as Page;
            // Clearing the selection lets the same entry be tapped again. It also raises this
            // handler a second time with a null item, which the check below ignores.
            ListView.SelectedItem = null;
            if (page == null)
                return;
            // The page itself is checked first, then its binding context. If neither implements
            // it, navigation goes ahead.
            var navigate = (page as INavigate) ?? page.BindingContext as INavigate;
            if (navigate != null && !navigate.CanNavigateTo)
                return;
            await RootView.Instance.Navigate(page);
        }
    }
}
