/*
 * Builds the header text from the chosen material at once, then loads the steel group's properties
 * in the background and publishes all seven material pages in one Pages assignment. The steel
 * group's two ids together form the MaterialId that the query uses. Bound views see Pages as null
 * until the load ends, and then PropertyChanged fires once for it.
 */
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Data;
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.Views;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    /// <summary>
    /// Loads one steel group's properties and offers a page for each part of them.
    /// </summary>
    public class MaterialViewMainViewModel : ModelBase
    {
        private IList<Page> _pages;

        public MaterialViewMainViewModel(Material material, SteelGroup steelGroup)
        {
            Material = material.MaterialDesignation;
            CountryStandard = string.Format("{0} / {1}", material.Standard.Country, material.Standard.Id);
            LoadPages(new MaterialId(steelGroup.MaterialId, steelGroup.MaterialId2));
        }

        public string Material { get; }

        public string CountryStandard { get; }

        public IList<Page> Pages
        {
            get { return _pages; }
            private set
            {
                _pages = value;
                OnPropertyChanged();
            }
        }

        private async void LoadPages(MaterialId id)
        {
            MaterialProperties properties;
            // Only the query runs inside the HUD's block; the pages are built after it is
            // disposed.
            using (new HUD())
            {
                properties = await DataManager.Instance.GetMaterialProperties(id);
            }

            // Every page gets the same properties object, and this order is the order in which the
            // pages are listed.
            Pages = new List<Page>
            {
                new MaterialGeneralInfoView(properties),
                new MaterialChemicalComositionView(properties),
                new MaterialMechanicalPropertiesView(properties),
                new MaterialElevatedTempPropertiesView(properties),
                new MaterialHeatTreatmentView(properties),
                new MaterialFatigueDataView(properties),
                new MaterialCrossReferenceTableView(properties)
            };
        }
    }
}
