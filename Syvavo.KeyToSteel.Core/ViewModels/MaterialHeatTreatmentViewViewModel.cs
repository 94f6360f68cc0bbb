/*
 * Exposes one steel group's heat treatment text and lets its page be dimmed when that text is
 * missing.
 */
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    public class MaterialHeatTreatmentViewViewModel : MaterialPropertiesViewModel, INavigate
    {
        public MaterialHeatTreatmentViewViewModel(MaterialProperties properties) : base(properties)
        {
        }

        public string HeatTreatment => Properties.HeatTreatment;

        /// <summary>
        /// Null, empty and whitespace-only text, such as "  ", all count as nothing to show.
        /// </summary>
        public bool CanNavigateTo => !string.IsNullOrWhiteSpace(HeatTreatment);
    }
}
