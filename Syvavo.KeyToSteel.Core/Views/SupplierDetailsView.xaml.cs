/*
 * Xamarin.Forms page code-behind whose constructor only builds its XAML-declared layout.
 */
using Syvavo.KeyToSteel.Core.Framework;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class SupplierDetailsView : ContentPage
	{
		public SupplierDetailsView ()
		{
			InitializeComponent();
		}
	}
}
