/*
 * Drives a supplier search form. The constructor fills three pickers, each with a localized
 * "<All>" entry at index 0 followed by the values of a DataManager dictionary. The search handler
 * turns the picker positions back into ids and fetches matching suppliers. It then either opens a
 * list page or shows an alert. The search step depends on each picker keeping the same order as
 * its dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
        public partial class SupplierSearchView : ContentPage
        {
                public SupplierSearchView()
                {
                        InitializeComponent();

			// Index 0 always holds this entry, so picker item i matches dictionary entry i-1; a
			// picked material at index 3 maps to Keys.ElementAt(2).
			var all = Localizer.Instance.GetString("<All>");
			this.CountryPicker.Items.Add(all);
			foreach (var country in DataManager.Instance.Countries.Values)
			{
				this.CountryPicker.Items.Add(country);
			}
			// Starting at index 0 means an untouched form searches without a country filter.
			this.CountryPicker.SelectedIndex = 0;

			this.MaterialPicker.Items.Add(all);
			foreach (var material in DataManager.Instance.SupplierMaterials.Values)
			{
				this.MaterialPicker.Items.Add(material);
			}
			this.MaterialPicker.SelectedIndex = 0;

			this.ProductPicker.Items.Add(all);
			foreach (var product in DataManager.Instance.SupplierProducts.Values)
			{
				this.ProductPicker.Items.Add(product);
			}
			this.ProductPicker.SelectedIndex = 0;
                }

                private async void SearchOnClicked (object sender, EventArgs e)
                {
                        // Both buttons stay disabled until the await finishes, so a second search
                        // or a reset cannot start mid-request.
                        this.SearchButton.IsEnabled = false;
                        this.ResetButton.IsEnabled = false;

                        // A picker index of 0 or less ("<All>" or no selection) becomes a null id,
                        // so that filter is left out of the criteria. Countries run 1..16 without
                        // gaps, but material and product keys have gaps, so those take the key at
                        // the picked position.
                        SupplierCriteria criteria = new SupplierCriteria
                        {
                                Name = this.SupplierNameEntry.Text,
                                CountryId = this.CountryPicker.SelectedIndex <= 0 ? (int?) null : this.CountryPicker.SelectedIndex,
				MaterialId = this.MaterialPicker.SelectedIndex <= 0 ? (int?) null : DataManager.Instance.SupplierMaterials.Keys.ElementAt(this.MaterialPicker.SelectedIndex - 1),
				ProductId = this.ProductPicker.SelectedIndex <= 0 ? (int?) null : DataManager.Instance.SupplierProducts.Keys.ElementAt(this.ProductPicker.SelectedIndex - 1)
                        };
                        
                        IList<Supplier> suppliers;
                        // The HUD is disposed as soon as the awaited fetch returns, before any
                        // navigation or alert.
                        using (new HUD ())
                        {
                                suppliers = await DataManager.Instance.GetSuppliers (criteria);
                        }

                        // An empty result keeps the user on this form with their criteria intact
                        // instead of opening an empty list.
                        if (suppliers.Count > 0)
                        {
                                await RootView.Instance.Navigate (new SupplierListView (suppliers));
                        }
                        else
                        {
                                await
                                        DisplayAlert (
							Localizer.Instance.GetString("Message"), Localizer.Instance.GetString("There are no suppliers / manufacturers, that match entered criteria"), Localizer.Instance.GetString("OK"));
                        }

                        this.SearchButton.IsEnabled = true;
                        this.ResetButton.IsEnabled = true;
                }

                /// <summary>
                /// Restores the same defaults the constructor sets but does not run a search.
                /// </summary>
                private void ResetOnClicked (object sender, EventArgs e)
                {
                        this.SupplierNameEntry.Text = null;
                        this.CountryPicker.SelectedIndex = 0;
                        this.MaterialPicker.SelectedIndex = 0;
			this.ProductPicker.SelectedIndex = 0;
                }
        }
}
