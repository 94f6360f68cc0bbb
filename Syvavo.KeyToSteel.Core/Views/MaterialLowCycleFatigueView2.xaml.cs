/*
 * Xamarin.Forms page bound to a fatigue-data view model built from the given material properties;
 * list taps are cleared rather than kept as a selection.
 */
using Syvavo.KeyToSteel.Core.ViewModels;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MaterialLowCycleFatigueView2 : ContentPage
    {
        public MaterialLowCycleFatigueView2(MaterialProperties properties)
        {
            InitializeComponent();
            BindingContext = new MaterialFatigueDataViewViewModel(properties);
        }

        void ListViewOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection removes the row highlight and lets the same row raise
            // selection again on its next tap.
            ListView.SelectedItem = null;
        }
    }
}
