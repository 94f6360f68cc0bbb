using SQLite;

namespace Syvavo.KeyToSteel.Core.Models
{
    /// <summary>
    /// Maps to the "Materials" table through SQLite-net.
    /// </summary>
    [Table("Materials")]
    public class Material
    {
        /// <summary>
        /// Gets or sets the id of the material
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the material
        /// </summary>
        public string MaterialDesignation { get; set; }
        
        /// <summary>
        /// Gets or sets the alternate name of the material
        /// </summary>
       public string MaterialDesignationAlt { get; set; }
        
        /// <summary>
        /// Gets or sets standard string identifier
        /// </summary>
        public string StandardId { get; set; }

        /// <summary>
        /// Gets or set standard entity
        /// </summary>
        public Standard Standard { get; set; }
    }
}
