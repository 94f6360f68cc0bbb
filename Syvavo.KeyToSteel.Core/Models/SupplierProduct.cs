/*
 * Links one material id and name to one product id and name for a supplier.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class SupplierProduct
    {
        public int MaterialId { get; set; }

        public string Material { get; set; }
        
        public int ProductId { get; set; }

        public string Product { get; set; }
    }
}
