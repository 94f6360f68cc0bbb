namespace Syvavo.KeyToSteel.Core.Models
{
    /// <summary>
    /// One fatigue data row; every value is kept as text as it is stored, not parsed.
    /// </summary>
    public class Fatigue
    {
        public string Condition { get; set; }
        public string Direction { get; set; }
        public string CyclicYieldStrength { get; set; }
        public string CyclicStrengthExponent { get; set; }
        public string CyclicStrengthCoefficient { get; set; }
        public string FatigueStrengthCoefficient { get; set; }
        public string FatigueStrengthExponent { get; set; }       
        public string FatigueDuctilityCoefficient { get; set; }        
        public string FatigueDuctilityExponent { get; set; }       
        public string FatigueLimit { get; set; }       
    }
}
