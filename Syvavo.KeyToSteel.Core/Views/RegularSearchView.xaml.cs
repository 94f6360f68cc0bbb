/*
 * Runs a material search page: the picker lists an "all" entry followed by every country standard
 * key, and a search turns the entry text and chosen standard into criteria. It fetches materials
 * while a HUD is shown. Then it either pushes a list of the results through the root view or shows
 * an alert when nothing matched.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Core.Framework;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class RegularSearchView : ContentPage
    {
        private readonly IDictionary<string, Standard> _countryStandards;

        public RegularSearchView()
        {
            InitializeComponent();

            // Index 0 holds the "all" entry, so the standard keys start at index 1.
            StandardPicker.Items.Add(Localizer.Instance.GetString("<All>"));
            _countryStandards = DataManager.Instance.CountryStandardDictionary;
            foreach (var countryStandard in _countryStandards.Keys)
            {
                StandardPicker.Items.Add(countryStandard);
            }
            StandardPicker.SelectedIndex = 0;
        }

        async void SearchOnClicked(object sender, EventArgs e)
        {
            // Both buttons stay disabled while the search is awaited, so a second click cannot
            // start another search or clear the fields mid-request.
            SearchButton.IsEnabled = false;
            ResetButton.IsEnabled = false;
            string selectedStandard = null;
            // Index 0 leaves the standard null, so no standard filter is applied; any other index
            // looks its key up again to get the standard's Id.
            if (StandardPicker.SelectedIndex > 0)
            {
                var key = StandardPicker.Items[StandardPicker.SelectedIndex];
                selectedStandard = _countryStandards[key].Id;
            }

            var criteria = new RegularSearchCriteria { Material = MaterialEntry.Text, Standard = selectedStandard };
            IList<Material> materials;
            // The HUD is disposed when the block ends, which is after the awaited fetch completes.
            using (new HUD())
            {
                materials = await DataManager.Instance.GetMaterials(criteria);
            }
            if (materials.Count > 0)
            {
                await RootView.Instance.Navigate(new MaterialListView(materials));
            }
            else
            {
                await RootView.Instance.DisplayAlert(Localizer.Instance.GetString("Message"), Localizer.Instance.GetString("There are no materials, that match entered criteria"), Localizer.Instance.GetString("OK"));
            }
            SearchButton.IsEnabled = true;
            ResetButton.IsEnabled = true;
        }

        private void ResetOnClicked(object sender, EventArgs e)
        {
            // Reset only clears the inputs; it runs no search.
            MaterialEntry.Text = null;
            StandardPicker.SelectedIndex = 0;
        }

    }
}
