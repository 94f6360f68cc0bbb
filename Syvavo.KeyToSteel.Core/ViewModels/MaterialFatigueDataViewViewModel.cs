/*
 * Exposes one steel group's fatigue rows for its page; this view model has no INavigate, so it
 * offers no CanNavigateTo.
 */
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Models;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    public class MaterialFatigueDataViewViewModel : MaterialPropertiesViewModel
    {
        public MaterialFatigueDataViewViewModel(MaterialProperties properties) : base(properties)
        {
        }

        public IList<Fatigue> Fatigues => Properties.Fatigues;
    }
}
