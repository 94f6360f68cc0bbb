/*
 * Lists the materials that one steel group's properties give as cross-references, and lets the
 * page be dimmed when that list is empty.
 */
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    public class MaterialCrossReferenceViewViewModel : MaterialPropertiesViewModel, INavigate
    {
        public MaterialCrossReferenceViewViewModel(MaterialProperties properties) : base(properties)
        {
        }

        public IList<Material> Materials => Properties.CrossReferenceMaterials;

        /// <summary>
        /// Zero materials gives false, which the opacity converter turns into 0.4.
        /// </summary>
        public bool CanNavigateTo => Materials.Count > 0;
    }
}
