/*
 * Content page that shows the supplied view model and clears the list's selection whenever it
 * changes.
 */
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class MechanicalPropertiesElongationView : ContentPage
	{
		public MechanicalPropertiesElongationView( MaterialMechanicalPropertiesViewViewModel viewModel )
		{
			InitializeComponent();
			BindingContext = viewModel;
		}

		private void ListViewOnItemSelected( object sender, SelectedItemChangedEventArgs e )
		{
			// Clearing the selection removes the row highlight so the same row can be picked
			// again.
			ListView.SelectedItem = null;
		}
	}
}
