/*
 * Answers steel-material and supplier searches against a SQLite connection and turns the stored
 * ids in the returned rows into display names. One lazily created instance holds fixed in-memory
 * tables of standards, countries, steel groups, supplier products and supplier materials, and it
 * gets its connection once, in the constructor. Most search methods build parameterised SQL by
 * appending clauses and, in step, adding values to an argument list, so the order of the values
 * matches the order of the ? placeholders. After each query, the code fills fields such as
 * Standard, Group, Country and the product names by looking up ids in the in-memory tables.
 * GetMaterialProperties loads one detail row, then its related tables one after another, and last
 * its cross-referenced materials through the private overload.
 */
using Syvavo.KeyToSteel.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Data
{
    /// <summary>
    /// Use Instance to get the object; the constructor is private, so Instance is the only way in
    /// from outside.
    /// </summary>
    public class DataManager
    {
        // fields

        static DataManager _instance;
        /// <summary>
        /// Set once in the constructor and shared by every query method.
        /// </summary>
        private readonly SQLite.SQLiteAsyncConnection _connection;
        /// <summary>
        /// Every material's StandardId is matched against this list with First, so an id that is
        /// not listed raises InvalidOperationException. If two entries had the same Id, only the
        /// first would ever be matched.
        /// </summary>
        private readonly IList<Standard> _standards;
        /// <summary>
        /// Stays null until CountryStandardDictionary is first read, then holds the built
        /// dictionary.
        /// </summary>
        private IDictionary<string, Standard> _countryStandardDictionary;
        /// <summary>
        /// Keyed by Suppliers.CountryId. The indexer throws KeyNotFoundException for an id that is
        /// not listed here.
        /// </summary>
        private IDictionary<int, string> _countries;
        /// <summary>
        /// Keyed by MaterialDetails.GroupId and read through SteelGroups in GetSteelGroups and
        /// GetMaterialProperties.
        /// </summary>
        private readonly IDictionary<int, string> _steelGroups;
        /// <summary>
        /// Keyed by SupplierDelivery.ProductId. The ids have gaps, so a delivery row whose id is
        /// absent makes GetSupplierDetails throw KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<int, string> _supplierProducts;
        /// <summary>
        /// Keyed by SupplierDelivery.MaterialId in GetSupplierDetails, with the same gaps and the
        /// same throwing behaviour as the product table.
        /// </summary>
        private readonly IDictionary<int, string> _supplierMaterials;

        // singleton constructor

        DataManager()
        {
            // Query methods search this list to build each Standard reference; the database holds
            // only the StandardId.
            _standards = new List<Standard> {
                new Standard("AS", "Australia"),
                new Standard("AFNOR NF", "France"),
                new Standard("AISI", "USA"),
                new Standard("AMS", "USA"),
                new Standard("API", "USA"),
                new Standard("ASME", "USA"),
                new Standard("ASTM", "USA"),
                new Standard("AWS", "USA"),
                new Standard("B.S.", "United Kingdom"),
                new Standard("BDS", "Bulgaria"),
                new Standard("CSA", "Canada"),
                new Standard("CSN", "Czech Republic"),
                new Standard("DIN", "Germany"),
                new Standard("EN", "European Union"),
                new Standard("GB", "China"),
                new Standard("GOST", "Russia"),
                new Standard("ISO", "International"),
                new Standard("JIS", "Japan"),
                new Standard("JUS", "Yugoslavia"),
                new Standard("MSZ", "Hungary"),
                new Standard("NBN", "Belgium"),
                new Standard("NS", "Norway"),
                new Standard("ONORM", "Austria"),
                new Standard("PN", "Poland"),
                new Standard("SAE", "USA"),
                new Standard("SFS", "Finland"),
                new Standard("SNV", "Switzerland"),
                new Standard("SS", "Sweden"),
                new Standard("STAS", "Romania"),
                new Standard("UNE", "Spain"),
                new Standard("UNI", "Italy"),
                new Standard("UNS", "USA"),
                new Standard("WN", "Germany")
            };

            // Ids 1 to 16, which are the values expected in Suppliers.CountryId.
            _countries = new Dictionary<int, string> {
                { 1, "Argentina (AR)" },
                { 2, "Australia (AS)" },
                { 3, "Austria (AT)" },
                { 4, "Belgium (BE)" },
                { 5, "Brazil (BR)" },
                { 6, "Canada (CAN)" },
                { 7, "France (F)" },
                { 8, "Germany (D)" },
                { 9, "India (IN)" },
                { 10, "Italy (I)" },
                { 11, "Japan (JP)" },
                { 12, "Norway (N)" },
                { 13, "Poland (PL)" },
                { 14, "Sweden (SD)" },
                { 15, "United Kingdom (UK)" },
                { 16, "United States (US)" }
            };

            // Ids 1 to 10, which are the values expected in MaterialDetails.GroupId.
            _steelGroups = new Dictionary<int, string> {
                { 1, "Structural and constructional steels" },
                { 2, "Tool steels" },
                { 3, "Stainless and heat resisting steels" },
                { 4, "Stainless and heat resisiting st. & cast" },
                { 5, "Welding filler materials" },
                { 6, "Steel castings" },
                { 7, "Stainless, heat resisting and valve steels" },
                { 8, "Aerospace materials" },
                { 9, "Materials with special physical properties" },
                { 10, "Iron" }
            };

            // Gives names to the ProductId values in SupplierDelivery for supplier details.
            _supplierProducts = new Dictionary<int, string> {
                { 2, "Balls" },
                { 3, "Bar" },
                { 4, "Billet" },
                { 5, "Blocks" },
                { 6, "Bloom" },
                { 8, "Brazing Rod" },
                { 10, "Casting" },
                { 12, "Centrifugal Casting" },
                { 13, "Coil" },
                { 14, "Continuously Cast" },
                { 15, "Die Forging" },
                { 16, "Drawn Bar" },
                { 17, "Drawn Tube" },
                { 18, "Drop Forging" },
                { 19, "Extruded Bar" },
                { 20, "Extruded Section" },
                { 21, "Extruded Tube" },
                { 22, "Extrusion Ingot" },
                { 23, "Extrusions" },
                { 24, "Fasteners" },
                { 25, "Flake" },
                { 26, "Flats" },
                { 27, "Foil" },
                { 28, "Forged Bar" },
                { 29, "Forging"},
                { 30, "Forging Stock" },
                { 31, "Granules" },
                { 32, "Hollow Bar"},
                { 33, "Hollow Section" },
                { 34, "Ingot" },
                { 35, "Inserts" },
                { 36, "Jumbos" },
                { 37, "Lumps" },
                { 39, "Pellets" },
                { 40, "Pieces" },
                { 41, "Pig" },
                { 42, "Pipe" },
                { 43, "Plate" },
                { 44, "Powder" },
                { 45, "Powder Metallurgical Product" },
                { 46, "Ribbon" },
                { 47, "Rings" },
                { 48, "Rod" },
                { 49, "Rolled Rings"},
                { 50, "Rounds" },
                { 51, "Seamless Tube" },
                { 52, "Section" },
                { 53, "Semi-Finished Product" },
                { 54, "Shearings" },
                { 55, "Sheet" },
                { 56, "Shot" },
                { 57, "Slab" },
                { 58, "Squares" },
                { 59, "Stick" },
                { 60, "Strip" },
                { 61, "Tube" },
                { 62, "Welded Tube" },
                { 63, "Welding Electrode" },
                { 64, "Welding Rod" },
                { 65, "Welding Wire" },
                { 66, "Wire" },
                { 67, "Wire Rod" },
                { 68, "Lats" }
            };

            // Gives names to the MaterialId values in SupplierDelivery, which are separate from
            // the Materials table ids.
            _supplierMaterials = new Dictionary<int, string> {
                { 1, "254 SMO" },
                { 2, "A286" },
                { 3, "Alloy Steel" },
                { 4, "Aluminium" },
                { 8, "Austenitic Cast Iron" },
                { 9, "Austenitic Heat Resisting Steel" },
                { 10, "Austenitic Manganese Steel" },
                { 11, "Austenitic Stainless Steel" },
                { 12, "Austenitic-Ferritic Stainless Steel" },
                { 13, "Basic Steel" },
                { 14, "Bearing Steel" },
                { 15, "Beryllium" },
                { 17, "Bismuth" },
                { 18, "Blackheart Malleable Cast Iron" },
                { 19, "Boron Steel" },
                { 23, "Carbon Manganese Silicon Steel" },
                { 24, "Carbon Manganese Steel" },
                { 25, "Carbon Steel" },
                { 26, "Case Hardening Steel" },
                { 27, "Cast Iron" },
                { 28, "Chromium" },
                { 29, "Cobalt" },
                { 31, "Cold Work Tool Steel" },
                { 32, "Copper" },
                { 38, "Die Steel" },
                { 40, "Duplex Stainless Steel" },
                { 41, "Electrical Steel" },
                { 42, "Ferralium 255" },
                { 43, "Ferritic Stainless Steel" },
                { 44, "Ferritic Steel" },
                { 45, "Free Cutting Brass" },
                { 46, "Free Cutting Steel" },
                { 48, "Gray Cast Iron" },
                { 49, "Grey Cast Iron" },
                { 50, "Hastelloy C-276" },
                { 51, "Heat Resisting Steel" },
                { 52, "High Alloy Steel" },
                { 53, "High Carbon Steel" },
                { 55, "High Speed Tool Steel" },
                { 56, "High Strength Low Alloy Steel" },
                { 58, "Hot Work Tool Steel" },
                { 59, "Incoloy 800" },
                { 60, "Incoloy 800H" },
                { 61, "Incoloy 825" },
                { 62, "Inconel 600" },
                { 63, "Inconel 601" },
                { 64, "Inconel 625" },
                { 68, "Iron" },
                { 69, "Iron Alloy" },
                { 70, "Lead" },
                { 72, "Low Alloy Steel" },
                { 73, "Low Carbon Steel" },
                { 75, "Magnesium" },
                { 77, "Magnetic Steel" },
                { 78, "Maraging 250" },
                { 79, "Maraging 300" },
                { 80, "Maraging Steel" },
                { 81, "Martensitic Stainless Steel" },
                { 82, "Micro Alloyed Steel" },
                { 83, "Mild Steel" },
                { 84, "Mold Steel" },
                { 85, "Molybdenum" },
                { 87, "Mould Steel" },
                { 90, "Nickel" },
                { 91, "Nickel 200" },
                { 95, "Niobium" },
                { 96, "Nitriding Steel" },
                { 97, "Nodular Cast Iron" },
                { 99, "PH 13-8 Mo" },
                { 100, "Pearlitic Malleable Cast Iron" },
                { 102, "Platinum" },
                { 104, "Precipitation Hardening Steel" },
                { 107, "Solder" },
                { 108, "Spheroidal Graphite Cast Iron" },
                { 109, "Sponge Iron" },
                { 110, "Spring Steel" },
                { 111, "Stainless Steel" },
                { 112, "Steel" },
                { 113, "Surface Hardening Steel" },
                { 114, "Tantalum" },
                { 117, "Titanium" },
                { 119, "Tool Steel" },
                { 123, "Unalloyed Quality Steel" },
                { 124, "Valve Steel" },
                { 125, "White Cast Iron" },
                { 126, "Whiteheart Malleable Cast Iron" },
                { 128, "Zinc" }
            };

            // Xamarin.Forms DependencyService gives the registered platform IDatabase. The
            // constructor runs only from Instance, so the connection is fetched once.
            _connection = DependencyService.Get<IDatabase>().GetConnection();
        }

        // properties

        public static DataManager Instance
        {
            // Builds the instance on first access and hands back that same object on every later
            // access.
            get
            {
                if (_instance == null)
                {
                    _instance = new DataManager();
                }

                return _instance;
            }
        }

        public IDictionary<string, Standard> CountryStandardDictionary
        {
            get
            {
                // Built only on the first read. Each key joins country and id, so a standard with
                // Country "Germany" and Id "DIN" gets the key "Germany / DIN". Two standards with
                // the same country stay apart as long as their Ids differ. ToDictionary throws if
                // two keys match exactly.
                if (_countryStandardDictionary == null)
                {
                    _countryStandardDictionary =
                        _standards.OrderBy(x => x.Country).ToDictionary(s => string.Format("{0} / {1}", s.Country, s.Id), s => s);
                }
                return _countryStandardDictionary;
            }
        }

        /// <summary>
        /// Returns the field itself, not a copy, so a change made by a caller shows up in later
        /// group lookups.
        /// </summary>
        public IDictionary<int, string> SteelGroups
        {
            get
            {
                return _steelGroups;
            }
        }

        /// <summary>
        /// Returns the same dictionary that GetSuppliers and GetSupplierDetails use to name
        /// countries.
        /// </summary>
        public IDictionary<int, string> Countries
        {
            get
            {
                return _countries;
            }
        }

        /// <summary>
        /// Returns the same dictionary that GetSupplierDetails uses to name products.
        /// </summary>
        public IDictionary<int, string> SupplierProducts
        {
            get
            {
                return _supplierProducts;
            }
        }

        /// <summary>
        /// Returns the same dictionary that GetSupplierDetails uses to name delivered materials.
        /// </summary>
        public IDictionary<int, string> SupplierMaterials
        {
            get
            {
                return _supplierMaterials;
            }
        }

        // public methods

        public async Task<IList<Material>> GetMaterials(RegularSearchCriteria criteria)
        {
            // sqlite-net turns this LINQ filter into SQL. The filter matches the text in either
            // the main or the alternative designation.
            var materials = _connection.Table<Material>()
                    .Where(x => x.MaterialDesignation.Contains(criteria.Material) || x.MaterialDesignationAlt.Contains(criteria.Material));

            // Only null skips this filter. An empty string still adds it and matches only a
            // StandardId equal to "", which is unlike the advanced search.
            if (criteria.Standard != null)
            {
                materials = materials.Where(x => x.StandardId == criteria.Standard);
            }

            // The query runs in the database only here, when the list is awaited.
            var materialList = await materials.ToListAsync();

            foreach (var material in materialList)
            {
                // Fills in the Standard object from the in-memory list, because the table holds
                // only its id.
                material.Standard = _standards.First(x => x.Id == material.StandardId);
            }

            return materialList;
        }

        public async Task<IList<Material>> GetMaterials(AdvancedSearchCriteria criteria)
        {
            var args = new List<object>();

            // The inner join keeps only materials that have at least one MaterialDetails row.
            // DISTINCT merges the rows repeated when a material has several detail rows. Only
            // these four columns are read, so any other Material fields keep their defaults.
            var sql = @"SELECT DISTINCT
                            Materials.Id,
                            Materials.StandardId,
                            Materials.MaterialDesignation,
                            Materials.MaterialDesignationAlt
                            FROM
                            Materials
                            INNER JOIN MaterialDetails ON Materials.Id = MaterialDetails.MaterialId
                            WHERE
                            (Materials.MaterialDesignation LIKE ? OR Materials.MaterialDesignationAlt LIKE ?)";
            // The same pattern is added twice because the WHERE clause has two placeholders. A
            // Material of "304" becomes "%304%". An empty Material becomes "%%", which matches any
            // non-null designation.
            args.Add(string.Format("%{0}%", criteria.Material));
            args.Add(string.Format("%{0}%", criteria.Material));

            // Unlike the regular search, an empty string here adds no standard filter.
            if (!string.IsNullOrEmpty(criteria.Standard))
            {
                sql += " AND Materials.StandardId=?";
                args.Add(criteria.Standard);
            }

            // Group is nullable, so its Value is what gets bound.
            if (criteria.Group != null)
            {
                sql += " AND MaterialDetails.GroupId=?";
                args.Add(criteria.Group.Value);
            }

            // Text that is only whitespace is ignored, and any other text matches as a substring.
            if (!string.IsNullOrWhiteSpace(criteria.StandardNumber))
            {
                sql += " AND MaterialDetails.StandardNo LIKE ?";
                args.Add(string.Format("%{0}%", criteria.StandardNumber));
            }

            // The description text is matched against the Subgroup column.
            if (!string.IsNullOrWhiteSpace(criteria.StandardDescription))
            {
                sql += " AND MaterialDetails.Subgroup LIKE ?";
                args.Add(string.Format("%{0}%", criteria.StandardDescription));
            }

            // The argument array must be in the same order as the placeholders appended above.
            // Each optional clause adds exactly one placeholder and one value together.
            var materialList = await _connection.QueryAsync<Material>(sql, args.ToArray());

            foreach (var material in materialList)
            {
                material.Standard = _standards.First(x => x.Id == material.StandardId);
            }

            return materialList;
        }

        /// <summary>
        /// Finds the other materials that share at least one ReferenceId in CrossReference with the
        /// given material. For example, if material 5 and material 7 both have ReferenceId 9,
        /// asking for 5 returns 7. The id is bound twice: once for the inner lookup and once to
        /// leave the material itself out.
        /// </summary>
        private async Task<IList<Material>> GetMaterials(CrossReferenceCriteria criteria)
        {
            var materials = await _connection.QueryAsync<Material>(
                            @"SELECT * FROM Materials
                                    WHERE	Id IN (
		                                    SELECT MaterialId FROM CrossReference
		                                    WHERE	ReferenceId IN (
			                                    SELECT
			                                    CrossReference.ReferenceId
			                                    FROM
			                                    CrossReference
			                                    WHERE
			                                    CrossReference.MaterialId = ?
			                                    )
	                                    )
                                    And Id <> ?",
                            criteria.MaterialId, criteria.MaterialId);

            foreach (var material in materials)
            {
                material.Standard = _standards.First(x => x.Id == material.StandardId);
            }

            return materials;
        }

        public async Task<IList<Material>> GetMaterials(MaterialPropertiesCriteria criteria)
        {
            var args = new List<object>();

            // The starting condition 1=1 lets every optional filter begin with AND. With no filter
            // set, every material comes back. A filter on a joined column drops rows where that
            // join found nothing, so in effect only materials with matching detail or property
            // rows remain.
            var sql = @"SELECT DISTINCT
                        Materials.MaterialDesignationAlt,
                        Materials.MaterialDesignation,
                        Materials.StandardId,
                        Materials.Id
                        FROM
                        Materials
                        LEFT OUTER JOIN MechanicalProperties ON MechanicalProperties.MaterialId = Materials.Id
                        LEFT OUTER JOIN MaterialDetails ON MaterialDetails.MaterialId = Materials.Id
                        WHERE
                        1=1";

            // The boolean flags only add a condition when true. False means the flag does not
            // filter, not that the material must lack the property.
            if (criteria.PropertiesOnElevatedTemperature)
            {
                sql += " AND MaterialDetails.HasElevatedTempProperties=1";
            }

            if (criteria.FatigueData)
            {
                sql += " AND MaterialDetails.HasFatigueData=1";
            }

            if (criteria.HeatTreatment)
            {
                sql += " AND MaterialDetails.HasHeatTreatment=1";
            }

            // All the mechanical conditions test the same joined MechanicalProperties row. For
            // example, a requested minimum of 300 and maximum of 500 match a row storing 320 and
            // 480, but not a minimum from one row and a maximum from another.
            if (criteria.YieldStressMin != null)
            {
                sql += " And MechanicalProperties.YieldStressMin >= ?";
                args.Add(criteria.YieldStressMin.Value);
            }

            // The stored maximum must not exceed the requested maximum, so the stored range has to
            // lie inside the requested one.
            if (criteria.YieldStressMax != null)
            {
                sql += " And MechanicalProperties.YieldStressMax <= ?";
                args.Add(criteria.YieldStressMax.Value);
            }

            // Tensile limits follow the same rule: stored minimum at least the requested minimum.
            if (criteria.TensileStressMin != null)
            {
                sql += " And MechanicalProperties.TensileStressMin >= ?";
                args.Add(criteria.TensileStressMin.Value);
            }

            if (criteria.TensileStressMax != null)
            {
                sql += " And MechanicalProperties.TensileStressMax <= ?";
                args.Add(criteria.TensileStressMax.Value);
            }

            // Elongation limits follow the same range rule as yield and tensile stress.
            if (criteria.ElongationMin != null)
            {
                sql += " And MechanicalProperties.ElongationMin >= ?";
                args.Add(criteria.ElongationMin.Value);
            }

            if (criteria.ElongationMax != null)
            {
                sql += " And MechanicalProperties.ElongationMax <= ?";
                args.Add(criteria.ElongationMax.Value);
            }

            // Impact limits follow the same range rule, and each adds one bound value.
            if (criteria.ImpactValueMin != null)
            {
                sql += " And MechanicalProperties.ImpactValueMin >= ?";
                args.Add(criteria.ImpactValueMin.Value);
            }

            if (criteria.ImpactValueMax != null)
            {
                sql += " And MechanicalProperties.ImpactValueMax <= ?";
                args.Add(criteria.ImpactValueMax.Value);
            }

            // Placeholders are appended only for the range filters, and each one adds exactly one
            // value in the same order.
            var materialList = await _connection.QueryAsync<Material>(sql, args.ToArray());

            foreach (var material in materialList)
            {
                material.Standard = _standards.First(x => x.Id == material.StandardId);
            }

            return materialList;
        }

        public async Task<IList<Material>> GetMaterials(ChemicalCompositionSearchCriteria criteria)
        {
            // With no criteria there is nothing to build a query from, so an empty array is
            // returned without touching the database.
            if (criteria.ChemicalCompositions.Count == 0)
            {
                return new Material[0];
            }

            // Starts as null so the first term gets no leading " OR ". Adding a string to null in
            // C# treats the null as empty.
            string sqlSubClause = null;
            var args = new List<object>();

            foreach (var chemicalCompositionCriteria in criteria.ChemicalCompositions)
            {
                string sql = null;
                if (sqlSubClause != null)
                {
                    sql = " OR ";
                }

                // Each criterion becomes one bracketed term on the Criteria column, with optional
                // limits inside the brackets.
                sql += "(Criteria = ?";
                args.Add(chemicalCompositionCriteria.Criteria);

                if (chemicalCompositionCriteria.Min != null)
                {
                    sql += " AND Min>=?";
                    // The limits are bound as they are; this branch only runs when they are not
                    // null.
                    args.Add(chemicalCompositionCriteria.Min);
                }

                if (chemicalCompositionCriteria.Max != null)
                {
                    sql += " AND Max<=?";
                    args.Add(chemicalCompositionCriteria.Max);
                }
                sql += ")";

                // For example, a first criterion with only Min set and a second with no limits
                // give "(Criteria = ? AND Min>=?) OR (Criteria = ?)" and three arguments in that
                // order.
                sqlSubClause += sql;
            }

            // Composition rows are grouped per MaterialId and MaterialId2 pair. HAVING keeps a
            // pair only when its number of matching rows equals the number of criteria. With one
            // row per criterion for each pair, this means that every criterion must be met. The
            // count is written into the SQL as a number, so the argument list covers only the
            // placeholders in the sub-clause.
            var clause = string.Format(@"SELECT * FROM Materials AS M
                        WHERE EXISTS (
                        SELECT
                        1
                        FROM 
                        ChemicalCompositions AS C
                        WHERE
                        C.MaterialId = M.Id AND ({0})
                        GROUP BY
                        C.MaterialId,
                        C.MaterialId2
                        HAVING
                        Count(*) = {1})", sqlSubClause, criteria.ChemicalCompositions.Count);

            // A material is returned once, however many of its variants pass, because EXISTS tests
            // each Materials row once.
            var materials = await _connection.QueryAsync<Material>(clause, args.ToArray());

            foreach (var material in materials)
            {
                material.Standard = _standards.First(x => x.Id == material.StandardId);
            }

            return materials;
        }

        public async Task<IList<SteelGroup>> GetSteelGroups(int id)
        {
            // StandardNo and Subgroup are joined with a space into the Subgroup field. In SQLite,
            // if either value is NULL the joined result is NULL.
            var steelGroups = await _connection.QueryAsync<SteelGroup>("SELECT MaterialId, MaterialId2, GroupId, Comment, StandardNo || \" \" || Subgroup as Subgroup FROM MaterialDetails WHERE MaterialId=?", id);

            foreach (var steelGroup in steelGroups)
            {
                // A GroupId that is missing from the in-memory table raises KeyNotFoundException.
                steelGroup.Group = SteelGroups[steelGroup.GroupId];
            }

            return steelGroups;
        }

        /// <summary>
        /// A material is identified by two ids, and every detail query below filters on both of
        /// them.
        /// </summary>
        public async Task<MaterialProperties> GetMaterialProperties(MaterialId id)
        {
            // Single needs exactly one row. No row raises InvalidOperationException, and so does
            // more than one row, for example several HeatTreatment rows for the pair through the
            // LEFT JOIN. With no heat treatment row, HeatTreatment stays null.
            var materialProperties =
                (await _connection.QueryAsync<MaterialProperties>(@"SELECT
                    MaterialDetails.MaterialId,
                    MaterialDetails.MaterialId2,
                    Materials.StandardId,
                    MaterialDetails.GroupId,
                    MaterialDetails.StandardNo,
                    MaterialDetails.Subgroup,
                    MaterialDetails.Comment,
                    MaterialDetails.Application,
                    Materials.MaterialDesignation,
                    HeatTreatment.Description AS HeatTreatment
                    FROM
                    MaterialDetails
                    LEFT JOIN HeatTreatment ON MaterialDetails.MaterialId = HeatTreatment.MaterialId AND MaterialDetails.MaterialId2 = HeatTreatment.MaterialId2
                    INNER JOIN Materials ON MaterialDetails.MaterialId = Materials.Id
                    WHERE
                    MaterialDetails.MaterialId = ? AND
                    MaterialDetails.MaterialId2 = ?", id.Id, id.Id2)).Single();

            // Turns the stored group id into its name, which throws if the id is not listed.
            materialProperties.Group = SteelGroups[materialProperties.GroupId];

            // Attaches the Standard object in the same way as the material searches do.
            materialProperties.Standard = _standards.First(x => x.Id == materialProperties.StandardId);

            // This query and the three below each fetch the rows of one related table for the same
            // id pair, one after another on the shared connection.
            materialProperties.ChemicalCompositions = await _connection.QueryAsync<ChemicalComposition>(@"SELECT Criteria, Min, Max, Approx, Comments FROM ChemicalCompositions
                    WHERE MaterialId = ? AND MaterialId2 = ?", id.Id, id.Id2);

            materialProperties.Fatigues = await _connection.QueryAsync<Fatigue>("SELECT * FROM Fatigue WHERE MaterialId = ? AND MaterialId2 = ?", id.Id, id.Id2);

            materialProperties.MechanicalProperties = await _connection.QueryAsync<MechanicalProperties>("SELECT * FROM MechanicalProperties WHERE MaterialId = ? AND MaterialId2 = ?", id.Id, id.Id2);

            materialProperties.PropertiesOnElevatedTemperatures = await _connection.QueryAsync<PropertiesOnElevatedTemperature>("SELECT * FROM PropertiesOnElevatedTemp WHERE MaterialId = ? AND MaterialId2 = ?", id.Id, id.Id2);

            // Only the first id is passed, so the cross references cover the material as a whole,
            // not just this variant.
            materialProperties.CrossReferenceMaterials = await GetMaterials(new CrossReferenceCriteria(id.Id));

            return materialProperties;
        }

        public async Task<IList<Supplier>> GetSuppliers(SupplierCriteria criteria)
        {
            var args = new List<object>();

            // The LEFT OUTER JOIN keeps suppliers that have no delivery rows while no material or
            // product filter is set. DISTINCT merges the rows repeated by several deliveries. When
            // both filters are set, they must match the same SupplierDelivery row.
            var sql = @"SELECT DISTINCT
                        Suppliers.Id,
                        Suppliers.Name,
                        Suppliers.CountryId
                        FROM
                        Suppliers
                        LEFT OUTER JOIN SupplierDelivery ON SupplierDelivery.SupplierId = Suppliers.Id
                        WHERE
                        1 = 1";

            // The name matches as a substring, and a name that is only whitespace is ignored.
            if (!string.IsNullOrWhiteSpace(criteria.Name))
            {
                sql += " AND Suppliers.Name LIKE ?";
                args.Add(string.Format("%{0}%", criteria.Name));
            }

            // The filter ids are bound as they are when set; the checks here only test for null.
            if (criteria.CountryId != null)
            {
                sql += " AND Suppliers.CountryId = ?";
                args.Add(criteria.CountryId);
            }

            if (criteria.MaterialId != null)
            {
                sql += " AND SupplierDelivery.MaterialId = ?";
                args.Add(criteria.MaterialId);
            }

            if (criteria.ProductId != null)
            {
                sql += " AND SupplierDelivery.ProductId = ?";
                args.Add(criteria.ProductId);
            }

            // Sorts by numeric country id, which matches the alphabetical order of the country
            // table because its ids were assigned in that order.
            sql += " ORDER BY Suppliers.CountryId ASC";

            var suppliers = await _connection.QueryAsync<Supplier>(sql, args.ToArray());

            foreach (var supplier in suppliers)
            {
                // Turns the stored id into the display name, which throws if the id is not in the
                // country table.
                supplier.Country = _countries[supplier.CountryId];
            }

            return suppliers;
        }

        public async Task<SupplierDetails> GetSupplierDetails(string id)
        {
            // Single needs exactly one supplier with this id and throws InvalidOperationException
            // otherwise.
            var supplier = (await _connection.QueryAsync<SupplierDetails>("SELECT * FROM Suppliers WHERE Id=?", id)).Single();

            supplier.Country = _countries[supplier.CountryId];

            // Each delivery row pairs a material id with a product id for this supplier.
            var products = await _connection.QueryAsync<SupplierProduct>("SELECT MaterialId, ProductId FROM SupplierDelivery WHERE SupplierId=?", id);

            foreach (var product in products)
            {
                // Both lookups read the fixed tables and throw KeyNotFoundException for an id that
                // is not listed.
                product.Material = _supplierMaterials[product.MaterialId];
                product.Product = _supplierProducts[product.ProductId];
            }

            // Attaches the named delivery list to the supplier after every entry has been
            // resolved.
            supplier.Products = products;

            return supplier;
        }
    }
}
