/*
 * Supplier search filter; the nullable ids allow a filter to be left unset.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class SupplierCriteria
    {
        public string Name { get; set; }


        public int? CountryId { get; set; }

        public int? MaterialId { get; set; }

        public int? ProductId { get; set; }
    }
}
