/*
 * A standard identified by Id together with its Country; both are set only through the
 * constructor.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class Standard
    {
        public Standard(string id, string country)
        {
            Id = id;
            Country = country;
        }

        public string Id { get; private set; }

        public string Country { get; private set; }
    }
}
