using System.Collections.Generic;

namespace Syvavo.KeyToSteel.Core.Models
{
    /// <summary>
    /// Full supplier record shown on the detail view.
    /// </summary>
    public class SupplierDetails
    {
        /// <summary>
        /// Gets or sets the id of the supplier
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the supplier
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the address of the supplier
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the region or town of the supplier
        /// </summary>
        public string Region{ get; set; }

        /// <summary>
        /// Gets or sets the postal of the supplier
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Gets or sets the phone number of the supplier
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the fax number of the supplier
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets the country id of the supplier
        /// </summary>
        public int CountryId { get; set; }

        /// <summary>
        /// Gets or sets the country of the supplier
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets the comment
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the materials and products of the supplier
        /// </summary>
        public IList<SupplierProduct> Products { get; set; }
    }

}
