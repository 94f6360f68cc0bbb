/*
 * Code-behind for a Xamarin.Forms page that takes its view model as the binding context and clears
 * the list's selection after each tap.
 */
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MechanicalPropertiesImpactValueView : ContentPage
    {
        public MechanicalPropertiesImpactValueView(MaterialMechanicalPropertiesViewViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }

	    void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
	    {
		    // Setting the selection back to null leaves no row highlighted, so the same row can be
		    // tapped and selected again.
		    ListView.SelectedItem = null;
	    }
    }
}
