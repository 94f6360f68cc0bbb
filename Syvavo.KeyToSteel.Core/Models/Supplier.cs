namespace Syvavo.KeyToSteel.Core.Models
{
    /// <summary>
    /// A supplier list entry; the id is text, unlike the numeric material ids.
    /// </summary>
    public class Supplier
    {
        /// <summary>
        /// Gets or sets the id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the country id
        /// </summary>
        public int CountryId { get; set; }

        /// <summary>
        /// Gets or sets the country
        /// </summary>
        public string Country { get; set; }
    }
}
