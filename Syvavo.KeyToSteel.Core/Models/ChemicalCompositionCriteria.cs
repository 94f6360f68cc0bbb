/*
 * One named criterion with nullable Min and Max bounds.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class ChemicalCompositionCriteria
    {
        public string Criteria { get; set; }

        public double? Min { get; set; }

        public double? Max { get; set; }
    }
}
