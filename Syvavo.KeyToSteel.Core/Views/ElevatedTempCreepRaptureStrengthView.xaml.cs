/*
 * Xamarin.Forms page that binds its XAML to the supplied view model and clears the list selection
 * whenever an item is chosen.
 */
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class ElevatedTempCreepRaptureStrengthView : ContentPage
	{
		public ElevatedTempCreepRaptureStrengthView(MaterialPropertiesViewModel viewModel)
		{
			InitializeComponent();
			BindingContext = viewModel;
		}

		private void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Clearing the selection means tapping the same row again raises another selection
			// event.
			ListView.SelectedItem = null;
		}
	}
}
