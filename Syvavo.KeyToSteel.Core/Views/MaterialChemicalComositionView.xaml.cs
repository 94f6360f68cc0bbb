/*
 * Shows a material's chemical composition by binding the page to a view model built from the given
 * properties, and clears each list selection so tapped rows do not stay highlighted.
 */
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syvavo.KeyToSteel.Core.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaterialChemicalComositionView : ContentPage
    {
        public MaterialChemicalComositionView(MaterialProperties properties)
        {
            InitializeComponent();
            BindingContext = new MaterialChemicalCompositionsViewViewModel(properties);
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Assigning null raises the selection event again with a null item; this handler then
            // sets null once more.
            ChemicalCompositions.SelectedItem = null;
        }
    }
}
