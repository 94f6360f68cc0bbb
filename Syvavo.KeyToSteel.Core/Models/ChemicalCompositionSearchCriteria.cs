/*
 * Collects the chemical composition criteria for one search.
 */
using System.Collections.Generic;

namespace Syvavo.KeyToSteel.Core.Models
{
    public class ChemicalCompositionSearchCriteria
    {
        /// <summary>
        /// The list starts empty, so callers can add criteria without a null check.
        /// </summary>
        public ChemicalCompositionSearchCriteria()
        {
            ChemicalCompositions = new List<ChemicalCompositionCriteria>();
        }

        public IList<ChemicalCompositionCriteria> ChemicalCompositions { get; set; }
    }
}
