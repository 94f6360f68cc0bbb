/*
 * Xamarin.Forms page that binds the given mechanical-properties view model and clears every list
 * selection, so rows never stay highlighted.
 */
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MechanicalPropertiesTensileStressView : ContentPage
    {
        public MechanicalPropertiesTensileStressView(MaterialMechanicalPropertiesViewViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }

        void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection right away lets the same row be tapped again.
            ListView.SelectedItem = null;
        }
    }
}
