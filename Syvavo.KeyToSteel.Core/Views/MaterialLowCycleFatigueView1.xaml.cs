/*
 * Page that binds a fatigue-data view model built from the given material properties, and clears
 * any list selection as soon as it is made.
 */
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MaterialLowCycleFatigueView1 : ContentPage
    {
        public MaterialLowCycleFatigueView1(MaterialProperties properties)
        {
            InitializeComponent();
            BindingContext = new MaterialFatigueDataViewViewModel(properties);
        }

        private void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Resetting the selection removes the highlight, so tapping a row selects nothing.
            ListView.SelectedItem = null;
        }
    }
}
