namespace Syvavo.KeyToSteel.Core.Models
{
    /// <summary>
    /// One element row of a material's chemical composition; a bound the data lacks stays null.
    /// </summary>
    public class ChemicalComposition
    {
        public string Criteria { get; set; }

        public double? Min { get; set; }

        public double? Max { get; set; }

        public double? Approx { get; set; }

        public string Comments { get; set; }
    }
}
