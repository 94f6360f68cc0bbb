/*
 * One row of mechanical properties for a given dimension or heat treatment. Yield stress, tensile
 * stress, elongation and impact value each have Min, Max and Approx values, and all but tensile
 * stress also have a comment. Every value is text, unlike the nullable doubles in
 * MaterialPropertiesCriteria.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class MechanicalProperties
    {
        public string DimensionHeatTreatment { get; set; }

        public string YieldStressMin { get; set; }

        public string YieldStressMax { get; set; }

        public string YieldStressApprox { get; set; }

        public string YieldStressComment { get; set; }

        public string TensileStressMin { get; set; }

        public string TensileStressMax { get; set; }

        public string TensileStressApprox { get; set; }
        
        public string ElongationMin { get; set; }
        
        public string ElongationMax { get; set; }
        
        public string ElongationApprox { get; set; }

        public string ElongationComment { get; set; }
        
        public string ImpactValueMin { get; set; }

        public string ImpactValueMax { get; set; }

        public string ImpactValueApprox { get; set; }

        public string ImpactValueComment { get; set; }

        public string Hardness { get; set; }
    }
}
