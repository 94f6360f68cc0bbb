/*
 * Builds a tabbed page with five mechanical-property tabs: yield stress, tensile stress,
 * elongation, impact value and hardness. All tabs are built from the given properties.
 */
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public class MaterialMechanicalPropertiesView : TabbedPage, INavigate
    {
        private readonly MaterialProperties _properties;

        public MaterialMechanicalPropertiesView(MaterialProperties properties)
        {
            _properties = properties;
            Title = Localizer.Instance.GetString("Mechanical Properties");
            // A single view model instance is passed to every tab, so the tabs share its state.
            var viewModel = new MaterialMechanicalPropertiesViewViewModel(properties);
            Children.Add(new MechanicalPropertiesYieldStressView(viewModel));
            Children.Add(new MechanicalPropertiesTensileStressView(viewModel));
            Children.Add(new MechanicalPropertiesElongationView(viewModel));
            Children.Add(new MechanicalPropertiesImpactValueView(viewModel));
            Children.Add(new MechanicalPropertiesHardnessView(viewModel));
        }

        /// <summary>
        /// Returns false when the material has no mechanical-property entries, so the main material
        /// view stays put instead of opening an empty set of tabs.
        /// </summary>
        public bool CanNavigateTo => _properties.MechanicalProperties.Count > 0;
    }
}
