/*
 * Values measured at one Temperature. Every value, including the H1K, H10K and H100K columns, is
 * stored as text.
 */
namespace Syvavo.KeyToSteel.Core.Models
{
    public class PropertiesOnElevatedTemperature
    {
        public string Temperature { get; set; }

        public string YieldStress1 { get; set; }

        public string YieldStress2 { get; set; }

        public string TensileStrength { get; set; }

        public string Hardness { get; set; }

        public string H1K { get; set; }

        public string H10K { get; set; }

        public string H100K { get; set; }       
    }
}
