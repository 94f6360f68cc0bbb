/*
 * Tabbed page with a localized title that holds three search tabs, in order: material, mechanical
 * properties and chemical composition.
 */
using System.Text;
using Syvavo.KeyToSteel.Core.Framework;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public class AdvancedSearchView : TabbedPage
    {
        public AdvancedSearchView()
        {
            this.Title = Localizer.Instance.GetString("Advanced Search");
            this.Children.Add(new MaterialSearchView());
            this.Children.Add(new MechanicalPropertiesSearchView());
            this.Children.Add(new ChemicalCompositionSearchView());
        }
    }
}
