/*
 * Builds a material search from a Xamarin.Forms page of eight min/max number fields (yield stress,
 * tensile stress, elongation, impact value) and three toggles. The search handler packs these into
 * a MaterialPropertiesCriteria, queries DataManager, then opens a MaterialListView with the
 * matches or shows a localized alert when none match. The reset handler only clears the inputs.
 */
using System;
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Helpers;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MechanicalPropertiesSearchView : ContentPage
    {
        public MechanicalPropertiesSearchView()
        {
            InitializeComponent();
        }

        async void SearchOnClicked(object sender, EventArgs e)
        {
            // Both buttons stay disabled across the awaits, so no second search or reset can start
            // while a query is pending.
            this.SearchButton.IsEnabled = false;
            this.ResetButton.IsEnabled = false;

            var searchCriteria = new MaterialPropertiesCriteria()
            {
                YieldStressMin = YieldStressMin.Text.ToDoubleOrNull(),
                YieldStressMax = YieldStressMax.Text.ToDoubleOrNull(),
                TensileStressMin = TensileStressMin.Text.ToDoubleOrNull(),
                TensileStressMax = TensileStressMax.Text.ToDoubleOrNull(),
                ElongationMin = ElongationMin.Text.ToDoubleOrNull(),
                ElongationMax = ElongationMax.Text.ToDoubleOrNull(),
                ImpactValueMin = ImpactValueMin.Text.ToDoubleOrNull(),
                ImpactValueMax = ImpactValueMax.Text.ToDoubleOrNull(),
                PropertiesOnElevatedTemperature = HasPropOnElevatedTemp.IsToggled,
                FatigueData = HasFatigueData.IsToggled,
                HeatTreatment = HasHeatTreatment.IsToggled
            };

            IList<Material> materials;
            // The using block disposes the HUD as soon as the query returns, so it covers only
            // data loading, not navigation or the alert.
            using (new HUD())
            {
                materials = await DataManager.Instance.GetMaterials(searchCriteria);
            }

            // An empty result shows an alert instead of opening an empty list.
            if (materials.Count > 0)
                await RootView.Instance.Navigate(new MaterialListView(materials));
            else
                await this.DisplayAlert(Localizer.Instance.GetString("Message"),
                   Localizer.Instance.GetString("There are no materials, that match entered criteria"),
                   Localizer.Instance.GetString("OK"));

            // The buttons are re-enabled only after the navigation or the alert has been awaited.
            this.SearchButton.IsEnabled = true;
            this.ResetButton.IsEnabled = true;
        }

        void ResetOnClicked(object sender, EventArgs e)
        {
            // Clearing the entries and toggles does not start a new search.
            YieldStressMin.Text = null;
            YieldStressMax.Text = null;
            TensileStressMin.Text = null;
            TensileStressMax.Text = null;
            ElongationMin.Text = null;
            ElongationMax.Text = null;
            ImpactValueMin.Text = null;
            ImpactValueMax.Text = null;
            HasPropOnElevatedTemp.IsToggled = false;
            HasFatigueData.IsToggled = false;
            HasHeatTreatment.IsToggled = false;
        }
    }
}
