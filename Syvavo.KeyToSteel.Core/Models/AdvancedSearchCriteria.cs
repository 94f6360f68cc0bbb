namespace Syvavo.KeyToSteel.Core.Models
{
    /// <summary>
    /// Adds the steel group and the standard's number and description to the regular search;
    /// null or blank values leave that filter out.
    /// </summary>
    public class AdvancedSearchCriteria : RegularSearchCriteria
    {
        public int? Group { get; set; }

        public string StandardNumber { get; set; }

        public string StandardDescription { get; set; }
    }
}
