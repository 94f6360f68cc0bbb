/*
 * Lists steel groups for one material and, when a group is tapped, opens the main view for that
 * material and group.
 */
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class SteelGroupView : ContentPage
	{
		private readonly Material _material;

		public SteelGroupView(Material material)
		{
			_material = material;
			InitializeComponent();
			BindingContext = new SteelGroupViewModel(material);
		}

		private async void SteelGroupsOnItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var steelGroup = e.SelectedItem as SteelGroup;
			// Clearing the selection lets the same row be tapped again; it also re-raises this
			// handler with a null item, which the check below ignores.
			SteelGroups.SelectedItem = null;
			if (steelGroup == null)
				return;

			var mainPage = new MaterialMainView(_material, steelGroup);
			await RootView.Instance.Navigate(mainPage);
		}
	}
}
