/*
 * Content page whose XAML bindings read from the given view model; it clears every list selection
 * so rows are only displayed.
 */
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views {
    public partial class MechanicalPropertiesYieldStressView : ContentPage {
        public MechanicalPropertiesYieldStressView(MaterialMechanicalPropertiesViewViewModel viewModel) {
            InitializeComponent();
            BindingContext = viewModel;
        }

        private void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e) {
            // Nulling the selection right after a tap removes the row highlight.
            ListView.SelectedItem = null;
        }
    }
}
