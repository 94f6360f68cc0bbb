/*
 * Exposes the element rows of one steel group's chemical composition for its page, and lets the
 * page be dimmed when there are none.
 */
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    public class MaterialChemicalCompositionsViewViewModel : MaterialPropertiesViewModel, INavigate
    {
        public MaterialChemicalCompositionsViewViewModel(MaterialProperties properties) : base(properties)
        {
        }

        public IList<ChemicalComposition> ChemicalCompositions => Properties.ChemicalCompositions;

        /// <summary>
        /// With zero rows this is false, which CanNavigateToToOpacityConverter shows as 0.4
        /// opacity.
        /// </summary>
        public bool CanNavigateTo => ChemicalCompositions.Count > 0;
    }
}
