/*
 * Page listing two sponsors built in code; tapping one opens its website through the device and
 * clears the selection.
 */
using System;
using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Views
{
    public partial class AboutView : ContentPage
    {
        public AboutView()
        {
            InitializeComponent();
            ListView.ItemsSource = new List<Sponsor>()
            {
                new Sponsor()
                {
                    Icon = "TarSetar",
                    Image = "EngPediaImage",
                    Description = "اپلیکیشن تار و سه تار حرفه ای",
                    Website = "https://cafebazaar.ir/app/com.example.sponsorapp/?l=fa",
                },
                new Sponsor()
                {
                    Icon = "Foladsazi",
                    Image = "EngPediaImage",
                    Description = "وب سایت فولاد سازی",
                    Website = "http://steel-sponsor.example/",
                },
            };
        }

        void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as Sponsor;
            // Selection is cleared before opening, so the row does not stay highlighted and the
            // same sponsor can be tapped again; clearing raises the event once more with a null
            // item, which the check below skips.
            ListView.SelectedItem = null;
            if (item != null)
            {
                // new Uri throws if Website is not a valid absolute URI.
                Device.OpenUri(new Uri(item.Website));
            }
        }
    }
}
