/*
 * Builds the main page with its view model and version label, then fades its root element in after
 * a short delay whenever the page appears.
 */
using Syvavo.KeyToSteel.Core.ViewModels;
using System;
using System.Threading.Tasks;
using Version.Plugin;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
	public partial class MainView : ContentPage
	{
		public MainView()
		{
			InitializeComponent();
			BindingContext = new MainViewModel();
			Root.Opacity = 0;
			this.Version.Text = $"Key to Steel version {CrossVersion.Current.Version}";
		}

		protected async override void OnAppearing()
		{
			// Resetting opacity here lets the fade replay on every appearance, not only the first.
			Root.Opacity = 0;
			base.OnAppearing();
			await Task.Delay(400);
			await Root.FadeTo(1, 700, Easing.Linear);
		}
	}
}
