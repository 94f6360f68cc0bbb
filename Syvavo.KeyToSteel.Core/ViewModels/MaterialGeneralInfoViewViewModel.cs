/*
 * Passes the general text fields of one steel group's properties through for its page, reading
 * Properties on every access, so nothing is held apart from it.
 */
using Syvavo.KeyToSteel.Core.Models;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    public class MaterialGeneralInfoViewViewModel : MaterialPropertiesViewModel
    {
        public MaterialGeneralInfoViewViewModel(MaterialProperties properties) : base(properties)
        {
        }

        public string Group => Properties.Group;

        public string Subgroup => Properties.Subgroup;

        public string Comment => Properties.Comment;

        public string Application => Properties.Application;
    }
}
