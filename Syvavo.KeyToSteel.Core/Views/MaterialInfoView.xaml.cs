/*
 * Code-behind for a XAML-defined stack layout; it only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class MaterialInfoView : StackLayout
	{
		public MaterialInfoView ()
		{
			// Builds the XAML-declared children; without this call the layout stays empty.
			InitializeComponent ();
		}
	}
}
