/*
 * Shows the materials cross-referenced for a given MaterialProperties through a view model, and
 * opens a SteelGroupView for whichever material is tapped, navigating through RootView.Instance.
 */
using System;
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.ViewModels;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class MaterialCrossReferenceTableView : ContentPage
    {
        public MaterialCrossReferenceTableView(MaterialProperties properties)
        {
            InitializeComponent();

            BindingContext = new MaterialCrossReferenceViewViewModel(properties);
        }

        private async void MaterialsOnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            Material selected = e.SelectedItem as Material;

            // Clearing the selection lets the same row be tapped again; this raises the event once
            // more with a null item, which the check below ignores.
            Materials.SelectedItem = null;

            if (selected != null)
            {
                SteelGroupView steelGroupView = new SteelGroupView(selected);

                await RootView.Instance.Navigate(steelGroupView);
            }
        }
    }
}
