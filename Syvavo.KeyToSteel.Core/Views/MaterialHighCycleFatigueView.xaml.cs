/*
 * Page for a material's high-cycle fatigue data, bound to a view model built from the passed
 * properties; list picks are cleared at once so rows don't stay highlighted.
 */
using Xamarin.Forms;
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.ViewModels;
using Syvavo.KeyToSteel.Core.Framework;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MaterialHighCycleFatigueView : ContentPage
    {
        public MaterialHighCycleFatigueView(MaterialProperties properties)
        {
            InitializeComponent();

            BindingContext = new MaterialFatigueDataViewViewModel(properties);
        }

        private void ListViewOnItemSelected(
            object sender,
            SelectedItemChangedEventArgs e)
        {
            // Clearing the selection lets the same row be picked again later.
            ListView.SelectedItem = null;
        }
    }
}
