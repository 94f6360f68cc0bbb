using System.Linq;
using Android.Content;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Core.Models;
using Syvavo.KeyToSteel.Core.Views;
using Xamarin.Forms;
using Xunit;
using static Syvavo.KeyToSteel.Tests.Screen;

namespace Syvavo.KeyToSteel.Tests
{
    /// <summary>
    /// One test a job, through the app as MainActivity starts it.
    /// </summary>
    [Collection("App")]
    public class AppTests
    {
        [Fact]
        public void HomeShowsTheVersionAndTheSixMenuEntries()
        {
            Open("Home");

            Assert.IsType<MainView>(PhoneRuntime.Page);
            Assert.Equal($"Key to Steel version {Version.Plugin.CrossVersion.Current.Version}", Find<Label>("Version").Text);
            Assert.Equal(1, Find<Grid>("Root").Opacity);
            var items = MenuList.ItemsSource.Cast<HomeMenuItem>().ToList();
            Assert.Equal(new[] { "Home", "RegularSearch", "AdvancedSearch", "SupplierSearch", "Language", "About" }, items.Select(x => x.Name));
            Assert.Equal(new[] { "Home", "Regular Search", "Advanced Search", "Supplier Search", "Language", "About" }.Select(Text), items.Select(x => x.Title));
        }

        [Fact]
        public void RegularSearchListsTheGradeAndTellsWhenNothingMatches()
        {
            Open("RegularSearch");
            Type("MaterialEntry", "42CrMo");
            Tap("SearchButton");

            Assert.IsType<MaterialListView>(PhoneRuntime.Page);
            Assert.Equal(new[] { "42CrMo4" }, Items("Materials").Cast<Material>().Select(x => x.MaterialDesignation));

            Open("RegularSearch");
            Type("MaterialEntry", "no such grade");
            Tap("SearchButton");

            Assert.IsType<RegularSearchView>(PhoneRuntime.Page);
            Assert.Contains(PhoneRuntime.Lines, x => x.Contains(Text("There are no materials, that match entered criteria")));
            Assert.True(Find<Button>("SearchButton").IsEnabled);
            Assert.True(Find<Button>("ResetButton").IsEnabled);
        }

        [Fact]
        public void ChoosingEnglishTurnsTheMenuEnglishAndIsStored()
        {
            ChooseLanguage("Persian / فارسی");
            ChooseLanguage("English / انگلیسی");

            Assert.Equal(new[] { "Home", "Regular Search", "Advanced Search", "Supplier Search", "Language", "About" },
                MenuList.ItemsSource.Cast<HomeMenuItem>().Select(x => x.Title));
            Assert.Equal("Key to Steel", PhoneRuntime.Page.Title);
            var preferences = Android.App.Application.Context.GetSharedPreferences("KeyToSteel", FileCreationMode.Private);
            Assert.Equal("En", preferences.GetString("Language", null));

            ChooseLanguage("Persian / فارسی");
            Assert.Equal("جستجوی ساده", MenuList.ItemsSource.Cast<HomeMenuItem>().ElementAt(1).Title);
        }

        private static void ChooseLanguage(string choice)
        {
            PhoneRuntime.Choose = (title, choices) => choice;
            Open("Language");
        }
    }
}
