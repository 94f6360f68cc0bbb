/*
 * Page code-behind that loads its XAML layout and has a handler that clears the list's selection.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syvavo.KeyToSteel.Core.Framework;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class SupplierProductsView : ContentPage
	{
		public SupplierProductsView()
		{
			InitializeComponent();
		}

		void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			// Nulling the selection leaves no row highlighted.
			ListView.SelectedItem = null;
		}
	}
}
