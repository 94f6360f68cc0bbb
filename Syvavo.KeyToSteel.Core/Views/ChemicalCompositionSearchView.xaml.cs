/*
 * Reads minimum and maximum bounds for fifteen elements from paired entry fields and builds search
 * criteria from them. It queries the data manager, then either opens a material list or shows a
 * localized alert when nothing matches. Search and reset both find the fields by the element
 * symbol plus "Min" or "Max", so every such Entry must exist in the layout.
 */
using System;
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Helpers;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class ChemicalCompositionSearchView
	{
        /// <summary>
        /// Each symbol must match the XAML entry names, for example "Cr" resolves to "CrMin" and
        /// "CrMax".
        /// </summary>
        readonly string[] _elements = new[] { "C", "Si", "Mn", "P", "S", "Cr", "Mo", "Ni", "V", "W", "Ti", "Nb", "Al", "Cu", "Zr" };

        public ChemicalCompositionSearchView()
		{
			InitializeComponent();
        }

        async void SearchOnClicked(object sender, EventArgs e)
        {
            // Both buttons stay disabled until the awaited search and its follow-up finish, so no
            // second search or reset can start meanwhile.
            SearchButton.IsEnabled = false;
            ResetButton.IsEnabled = false;

            var chemicalCompositionSearchCriteria = new ChemicalCompositionSearchCriteria();

            foreach (var element in _elements)
            {
                var minEntry = LayoutRoot.FindByName<Entry>($"{element}Min");
                var maxEntry = LayoutRoot.FindByName<Entry>($"{element}Max");

                var min = minEntry.Text.ToDoubleOrNull();
                var max = maxEntry.Text.ToDoubleOrNull();

                // An element is skipped when neither field yields a number; one bound alone gives
                // an open range, e.g. Cr min 12 with an empty max becomes Min 12, Max null.
                if (min.HasValue || max.HasValue)
                    chemicalCompositionSearchCriteria.ChemicalCompositions.Add(new ChemicalCompositionCriteria
                    {
                        Criteria = element,
                        Min = min,
                        Max = max
                    });
            }

            IList<Material> materials;
            // The HUD stays up only while the query is awaited and is disposed before navigation
            // or the alert.
            using (new HUD())
            {
                materials = await DataManager.Instance.GetMaterials(chemicalCompositionSearchCriteria);
            }

            if (materials.Count > 0)
            {
                await RootView.Instance.Navigate(new MaterialListView(materials));
            }
            else
            {
                await DisplayAlert(Localizer.Instance.GetString("Message"),
                    Localizer.Instance.GetString("There are no materials, that match entered criteria"),
                    Localizer.Instance.GetString("OK"));
            }

            SearchButton.IsEnabled = true;
            ResetButton.IsEnabled = true;
        }

        void ResetOnClicked(object sender, EventArgs e)
        {
            foreach (var element in _elements)
            {
                var minEntry = LayoutRoot.FindByName<Entry>($"{element}Min");
                var maxEntry = LayoutRoot.FindByName<Entry>($"{element}Max");

                // Setting null empties the field, so the next search skips that element.
                minEntry.Text = null;
                maxEntry.Text = null;
            }
        }
    }
}
