/*
 * Builds a tabbed page of a material's fatigue data: two low-cycle tabs and one high-cycle tab.
 * Each tab gets the same properties object directly rather than through a view model.
 */
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public class MaterialFatigueDataView : TabbedPage, INavigate
    {
        private readonly MaterialProperties _properties;

        public MaterialFatigueDataView(MaterialProperties properties)
        {
            _properties = properties;
            Title = Localizer.Instance.GetString("Fatigue Data");
            Children.Add(new MaterialLowCycleFatigueView1(properties));
            Children.Add(new MaterialLowCycleFatigueView2(properties));
            Children.Add(new MaterialHighCycleFatigueView(properties));
        }

        /// <summary>
        /// Only the count of the Fatigues list decides this, so the page counts as having data when
        /// that list has at least one entry.
        /// </summary>
        public bool CanNavigateTo => _properties.Fatigues.Count > 0;
    }
}
