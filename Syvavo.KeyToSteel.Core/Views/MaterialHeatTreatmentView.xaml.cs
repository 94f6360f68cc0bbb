/*
 * Displays a material's heat treatment page by loading its XAML layout and binding it to a view
 * model built from the given properties.
 */
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MaterialHeatTreatmentView : ContentPage
    {
        public MaterialHeatTreatmentView(MaterialProperties properties)
        {
            InitializeComponent();
            BindingContext = new MaterialHeatTreatmentViewViewModel(properties);
        }
    }
}
