/*
 * Input for the regular search: a material text and a standard.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class RegularSearchCriteria
    {
        private string _material;
      
        public string Material
        {
            // Reading Material never returns null; an unset or null value reads as an empty
            // string.
            get { return _material ?? string.Empty; }
            set { _material = value; }
        }

        public string Standard { get; set; }
    }
}
