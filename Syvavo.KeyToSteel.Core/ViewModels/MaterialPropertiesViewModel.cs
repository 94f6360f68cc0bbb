using Syvavo.KeyToSteel.Core.Models;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    /// <summary>
    /// One steel group's properties, with the material header every material page shows.
    /// </summary>
    public class MaterialPropertiesViewModel : ModelBase
    {
        public MaterialPropertiesViewModel(MaterialProperties properties)
        {
            Properties = properties;
        }

        public MaterialProperties Properties { get; }

        public string Material => Properties.MaterialDesignation;

        public string CountryStandard => string.Format("{0} / {1}", Properties.Standard.Country, Properties.Standard.Id);
    }
}
