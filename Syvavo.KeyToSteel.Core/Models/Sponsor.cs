/*
 * Display data for a sponsor, held as plain strings.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class Sponsor
    {
        public string Icon { get; set; }

        public string Image { get; set; }

        public string Description { get; set; }

        public string Website { get; set; }
    }
}
