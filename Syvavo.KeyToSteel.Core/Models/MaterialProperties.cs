/*
 * Full detail record of one material, mapped to the MaterialDetails table through the SQLite Table
 * attribute. It joins the scalar columns with lists of chemical composition, fatigue, mechanical,
 * elevated-temperature and cross-reference data. SteelGroup maps the same table but reads only the
 * id and group columns. A material is identified by the pair MaterialId and MaterialId2, the same
 * two-id shape as the MaterialId struct.
 */
using Syvavo.KeyToSteel.Core.Helpers;
using System.Collections.Generic;
using SQLite;

namespace Syvavo.KeyToSteel.Core.Models
{
    [Table("MaterialDetails")]
    public class MaterialProperties
    {
        public int MaterialId { get; set; }

        public int MaterialId2 { get; set; }

        public string MaterialDesignation { get; set; }
       
        public string StandardId { get; set; }
        
        /// <summary>
        /// Object form of the standard, held separately from the StandardId string above.
        /// </summary>
        public Standard Standard { get; set; }
        
        public int GroupId { get; set; }

        public string StandardNo { get; set; }
                
        public string Group { get; set; }
        
        public string Subgroup { get; set; }
        
        public string Comment { get; set; }
        
        public string Application { get; set; }

        public string HeatTreatment { get; set; }

        public IList<ChemicalComposition> ChemicalCompositions { get; set; }

        public IList<Fatigue> Fatigues { get; set; }

        public IList<MechanicalProperties> MechanicalProperties { get; set; }
       
        public IList<PropertiesOnElevatedTemperature> PropertiesOnElevatedTemperatures { get; set; }

        public IList<Material> CrossReferenceMaterials { get; set; }
    }
}
