/*
 * Builds a Xamarin.Forms page from its XAML layout, then binds it to a view model created from the
 * given material properties.
 */
using Syvavo.KeyToSteel.Core.ViewModels;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class MaterialGeneralInfoView : ContentPage
	{
		public MaterialGeneralInfoView (MaterialProperties materialProperties)
		{
            this.InitializeComponent ();

            this.BindingContext = new MaterialGeneralInfoViewViewModel(materialProperties);
		}
	}
}
