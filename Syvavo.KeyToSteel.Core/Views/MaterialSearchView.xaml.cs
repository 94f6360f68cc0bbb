/*
 * A search page that collects a material name, a country standard, a steel group, a standard
 * number and a standard description, then queries DataManager with them. The constructor fills
 * both pickers, putting a localized "<All>" entry at index 0 and selecting it. Searching turns the
 * current entries into AdvancedSearchCriteria, then opens a MaterialListView with the results or
 * shows a message when nothing matches. Reset puts every field back to its empty or "<All>" state.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;

#endregion

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MaterialSearchView
    {
        /// <summary>
        /// Maps each standard picker label to its Standard; the search looks standards up by the
        /// selected label.
        /// </summary>
        private readonly IDictionary<string, Standard> _countryStandards;

        public MaterialSearchView()
        {
            InitializeComponent();

            Title = Localizer.Instance.GetString("Material, Group, Country");
            var all = Localizer.Instance.GetString("<All>");

            StandardPicker.Items.Add(all);
            _countryStandards = DataManager.Instance.CountryStandardDictionary;
            foreach (var key in _countryStandards.Keys) StandardPicker.Items.Add(key);
            StandardPicker.SelectedIndex = 0;


            GroupPicker.Items.Add(all);
            // The search sends a group's picker position, not a SteelGroups key: the first listed
            // group is sent as 1.
            foreach (var group in DataManager.Instance.SteelGroups.Values) GroupPicker.Items.Add(group);
            GroupPicker.SelectedIndex = 0;
        }

        private async void SearchOnClicked(object sender, EventArgs e)
        {
            // Both buttons stay disabled while the search runs, so another search or a reset
            // cannot start mid-query.
            SearchButton.IsEnabled = false;
            ResetButton.IsEnabled = false;
            IsBusy = true;
            string standardId = null;
            // Index 0 is "<All>", which leaves the standard null so no standard is applied.
            if (StandardPicker.SelectedIndex > 0)
            {
                var key = StandardPicker.Items[StandardPicker.SelectedIndex];
                standardId = _countryStandards[key].Id;
            }
            int? group = GroupPicker.SelectedIndex > 0 ? GroupPicker.SelectedIndex : (int?) null;

            IList<Material> materials;
            // The HUD stays up until the awaited query finishes and the block disposes it.
            using (new HUD())
            {
                var criteria = new AdvancedSearchCriteria
                {
                    Material = MaterialEntry.Text,
                    Standard = standardId,
                    Group = group,
                    StandardNumber = StandardNoEntry.Text,
                    StandardDescription = StandardDescEntry.Text
                };

                materials = await DataManager.Instance.GetMaterials(criteria);
            }

            if (materials.Count > 0)
                await RootView.Instance.Navigate(new MaterialListView(materials));
            else
                await
                    DisplayAlert(Localizer.Instance.GetString("Message"),
                        Localizer.Instance.GetString("There are no materials, that match entered criteria"),
                        Localizer.Instance.GetString("OK"));

            // Controls are re-enabled only after the navigation or the alert has been awaited.
            SearchButton.IsEnabled = true;
            ResetButton.IsEnabled = true;
            IsBusy = false;
        }

        private void ResetOnClicked(object sender, EventArgs e)
        {
            MaterialEntry.Text = null;
            StandardPicker.SelectedIndex = 0;
            GroupPicker.SelectedIndex = 0;
            StandardNoEntry.Text = null;
            StandardDescEntry.Text = null;
        }
    }
}
