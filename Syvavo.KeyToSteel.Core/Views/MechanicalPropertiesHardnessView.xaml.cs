/*
 * Code-behind for a Xamarin.Forms page that receives its view model through the constructor and
 * clears the list's selection after every pick.
 */
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MechanicalPropertiesHardnessView : ContentPage
    {
        public MechanicalPropertiesHardnessView(MaterialMechanicalPropertiesViewViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }

        private void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection removes the row highlight; this raises ItemSelected again
            // with a null item, which simply clears it once more.
            ListView.SelectedItem = null;
        }
    }
}
