/*
 * Reads only the id and group columns of the MaterialDetails table, which MaterialProperties also
 * maps in full.
 */
using SQLite;

namespace Syvavo.KeyToSteel.Core.Models
{
    [Table("MaterialDetails")]
    public class SteelGroup
    {
        public int MaterialId { get; set; }

        public int MaterialId2 { get; set; }

        public int GroupId { get; set; }

        public string Group { get; set; }

        public string Subgroup { get; set; }

        public string Comment { get; set; }
    }
}
