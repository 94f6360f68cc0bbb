/*
 * Builds a tabbed page that shows a material's elevated-temperature properties in two tabs.
 */
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public class MaterialElevatedTempPropertiesView : TabbedPage, INavigate
    {
        private readonly MaterialProperties _properties;

        public MaterialElevatedTempPropertiesView(MaterialProperties properties)
        {
            _properties = properties;
            Title = Localizer.Instance.GetString("Properties on Elevated Temperatures");
            // Both tabs get this one view model instance, so they read and share the same state.
            var viewModel = new MaterialPropertiesViewModel(properties);
            Children.Add(new ElevatedTempMechanicalPropertiesView(viewModel));
            Children.Add(new ElevatedTempCreepRaptureStrengthView(viewModel));
        }

        /// <summary>
        /// True only when there is at least one elevated-temperature entry, so it tells whether the
        /// page has anything to show.
        /// </summary>
        public bool CanNavigateTo => _properties.PropertiesOnElevatedTemperatures.Count > 0;
    }
}
