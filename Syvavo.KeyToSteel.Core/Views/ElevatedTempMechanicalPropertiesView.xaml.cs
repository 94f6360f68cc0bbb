/*
 * Shows a page bound to the given view model, with a list that drops each selection as soon as it
 * is made.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syvavo.KeyToSteel.Core.ViewModels;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class ElevatedTempMechanicalPropertiesView : ContentPage
    {
        public ElevatedTempMechanicalPropertiesView(MaterialPropertiesViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }

        void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection leaves no row highlighted, so the same row can be tapped
            // again.
            ListView.SelectedItem = null;
        }
    }
}
