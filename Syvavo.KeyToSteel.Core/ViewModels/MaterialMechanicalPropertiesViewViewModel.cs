/*
 * Exposes one steel group's mechanical property rows for its page; this view model has no
 * INavigate, so it offers no CanNavigateTo.
 */
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Models;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    public class MaterialMechanicalPropertiesViewViewModel : MaterialPropertiesViewModel
    {
        public MaterialMechanicalPropertiesViewViewModel(MaterialProperties properties) : base(properties)
        {
        }

        public IList<MechanicalProperties> MechanicalProperties => Properties.MechanicalProperties;
    }
}
