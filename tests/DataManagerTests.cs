/*
 * Calls the DataManager.Instance queries directly on the shipped sample data. Each fact adds
 * criteria one step at a time and checks how the result narrows. The class is in the "App"
 * collection, so it never runs in parallel with the app facts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Core.Models;
using Xunit;

namespace Syvavo.KeyToSteel.Tests
{
    /// <summary>
    /// The queries under the searches, on the sample data the app ships.
    /// </summary>
    [Collection("App")]
    public class DataManagerTests
    {
        private static DataManager Data => DataManager.Instance;

        [Fact]
        public async Task ChemicalCompositionNeedsEveryGivenElementWithinItsOwnBounds()
        {
            var criteria = new ChemicalCompositionSearchCriteria();
            criteria.ChemicalCompositions.Add(new ChemicalCompositionCriteria { Criteria = "C", Min = 0.35, Max = 0.45 });
            criteria.ChemicalCompositions.Add(new ChemicalCompositionCriteria { Criteria = "Cr", Min = 0.8, Max = 1.5 });
            criteria.ChemicalCompositions.Add(new ChemicalCompositionCriteria { Criteria = "Mo", Max = 0.25 });

            // C and Cr alone leave three grades. Adding a maximum of 0.25 for Mo leaves only 4140.
            Assert.Equal(new[] { "4140" }, Names(await Data.GetMaterials(criteria)));

            // A minimum for V also drops 4140, because every given element must be present and
            // within its own bounds.
            criteria.ChemicalCompositions.Add(new ChemicalCompositionCriteria { Criteria = "V", Min = 0.1 });
            Assert.Empty(await Data.GetMaterials(criteria));
            // Criteria with no elements at all give no grades, not every grade.
            Assert.Empty(await Data.GetMaterials(new ChemicalCompositionSearchCriteria()));
        }

        [Fact]
        public async Task MechanicalBoundsHoldForOneRowOfTheGrade()
        {
            var upToTensile900 = new MaterialPropertiesCriteria { TensileStressMax = 900 };
            Assert.Equal(new[] { "C45", "X5CrNi18-10" }, Names(await Data.GetMaterials(upToTensile900)).OrderBy(x => x));

            upToTensile900.YieldStressMin = 300;
            // Adding a yield minimum of 300 drops X5CrNi18-10 and keeps C45.
            Assert.Equal(new[] { "C45" }, Names(await Data.GetMaterials(upToTensile900)));

            var elevated = new MaterialPropertiesCriteria { PropertiesOnElevatedTemperature = true, FatigueData = true };
            // No sample grade has both elevated-temperature properties and fatigue data.
            Assert.Empty(await Data.GetMaterials(elevated));
        }

        [Fact]
        public async Task SupplierNameCountryMaterialAndProductCombine()
        {
            var carbonSteelBar = new SupplierCriteria { MaterialId = 25, ProductId = 3 };
            // Assert.Equal compares in order, so the query's supplier order matters here.
            Assert.Equal(new[] { "Rhein Stahlhandel GmbH", "Pittsburgh Alloy Supply Inc." }, (await Data.GetSuppliers(carbonSteelBar)).Select(x => x.Name));

            carbonSteelBar.CountryId = 16;
            // The country narrows the result to a single supplier.
            Assert.Equal(new[] { "Pittsburgh Alloy Supply Inc." }, (await Data.GetSuppliers(carbonSteelBar)).Select(x => x.Name));

            carbonSteelBar.Name = "Rhein";
            // The name no longer fits the remaining supplier, because name, country, material and
            // product must all match.
            Assert.Empty(await Data.GetSuppliers(carbonSteelBar));
        }

        private static IEnumerable<string> Names(IList<Material> materials)
        {
            return materials.Select(x => x.MaterialDesignation);
        }
    }
}
