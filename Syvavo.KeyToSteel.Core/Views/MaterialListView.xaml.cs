/*
 * Lists materials through a view model and, when one is tapped, opens a steel group page for it.
 */
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syvavo.KeyToSteel.Core.ViewModels;

namespace Syvavo.KeyToSteel.Core.Views
{
  public partial class MaterialListView : ContentPage
  {
    public MaterialListView(IList<Material> materials)
    {
      InitializeComponent();
      BindingContext = new MaterialListViewModel(materials);
    }

    private async void MaterialsOnItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
      Material selected = e.SelectedItem as Material;
      // Clearing the selection lets the same item be tapped again; it re-raises this handler with
      // a null item, which the check below ignores.
      Materials.SelectedItem = null;
      if (selected != null)
      {
        SteelGroupView steelGroupView = new SteelGroupView(selected);
        await RootView.Instance.Navigate(steelGroupView);
      }
    }
  }
}
