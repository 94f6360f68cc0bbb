/*
 * Lists the given suppliers and, on a tap, loads that supplier's details and opens a page showing
 * them.
 */
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class SupplierListView : ContentPage
	{
		public SupplierListView ( IList<Supplier> suppliers )
		{
			InitializeComponent();
			Suppliers.ItemsSource = suppliers;
		}

		private async void SuppliersOnItemSelected ( object sender , SelectedItemChangedEventArgs e )
		{
			Supplier supplier = e.SelectedItem as Supplier;
			// Clearing the selection lets the row be tapped again, and the handler call this
			// raises gets a null item and returns below.
			Suppliers.SelectedItem = null;

			if ( supplier == null )
				return;

			SupplierDetails detail;

			using ( new HUD() )
				detail = await DataManager.Instance.GetSupplierDetails(supplier.Id);

			await RootView.Instance.Navigate(new SupplierView(detail));
		}
	}
}
