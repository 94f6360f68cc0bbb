/*
 * Filter for a property search. Each pair of nullable bounds holds one range, and the three
 * booleans are flags, not ranges.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class MaterialPropertiesCriteria
    {
        public double? YieldStressMin { get; set; }

        public double? YieldStressMax { get; set; }

        public double? TensileStressMin { get; set; }
        
        public double? TensileStressMax { get; set; }
        
        public double? ElongationMin { get; set; }
        
        public double? ElongationMax { get; set; }

        public double? ImpactValueMin { get; set; }

        public double? ImpactValueMax { get; set; }

        /// <summary>
        /// This flag and the two below take no value range.
        /// </summary>
        public bool PropertiesOnElevatedTemperature { get; set; }

        public bool FatigueData { get; set; }

        public bool HeatTreatment { get; set; }
    }
}
