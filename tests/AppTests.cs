/*
 * Drives the whole app through PhoneRuntime and the Screen helpers, one fact per user job: it
 * opens menu entries, fills entries, pickers and switches, taps buttons and selects list rows. It
 * then checks the page on show, the items bound to its lists and the text lines PhoneRuntime
 * collects. Control changes made directly are wrapped in PhoneRuntime.Run. Every fact shares the
 * "App" xUnit collection with DataManagerTests and LocalizerTests, so none of them runs in
 * parallel with another. State carries over between facts: ChooseLanguage leaves
 * PhoneRuntime.Choose answering with its last choice, and the language fact ends with Persian
 * chosen.
 */
using System.Linq;
using System.Threading.Tasks;
using Syvavo.KeyToSteel.Core;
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
            // Expected titles go through Text, so they match in whatever language earlier facts
            // left set, while each Name stays the fixed English key.
            Assert.Equal(new[] { "Home", "Regular Search", "Advanced Search", "Supplier Search", "Language", "About" }.Select(Text), items.Select(x => x.Title));
        }

        [Fact]
        public void RegularSearchListsTheGradeAndTellsWhenNothingMatches()
        {
            Open("RegularSearch");
            // A partial designation is enough: "42CrMo" finds the one grade "42CrMo4", and the app
            // moves on to MaterialListView.
            Type("MaterialEntry", "42CrMo");
            Tap("SearchButton");

            Assert.IsType<MaterialListView>(PhoneRuntime.Page);
            Assert.Equal(new[] { "42CrMo4" }, Items("Materials").Cast<Material>().Select(x => x.MaterialDesignation));

            Open("RegularSearch");
            Type("MaterialEntry", "no such grade");
            Tap("SearchButton");

            // When nothing matches, the app stays on the search page and writes the no-match
            // message to PhoneRuntime.Lines instead of opening an empty list.
            Assert.IsType<RegularSearchView>(PhoneRuntime.Page);
            Assert.Contains(PhoneRuntime.Lines, x => x.Contains(Text("There are no materials, that match entered criteria")));
            // After a search that finds nothing, both buttons must be usable again.
            Assert.True(Find<Button>("SearchButton").IsEnabled);
            Assert.True(Find<Button>("ResetButton").IsEnabled);
        }

        [Fact]
        public void ChoosingEnglishTurnsTheMenuEnglishAndIsStored()
        {
            // Persian is chosen first, so the switch to English below is a real change that has to
            // refresh the menu.
            ChooseLanguage("Persian / فارسی");
            var refreshed = false;
            // The flag is set only when ItemsSource itself is reassigned, and |= keeps it true
            // once it has been seen.
            MenuList.PropertyChanged += (sender, e) => refreshed |= e.PropertyName == nameof(ListView.ItemsSource);
            ChooseLanguage("English / انگلیسی");

            Assert.True(refreshed);

            Assert.Equal(new[] { "Home", "Regular Search", "Advanced Search", "Supplier Search", "Language", "About" },
                MenuList.ItemsSource.Cast<HomeMenuItem>().Select(x => x.Title));
            Assert.Equal("Key to Steel", PhoneRuntime.Page.Title);
            // The choice must persist in the "KeyToSteel" shared preferences under the key
            // "Language", stored as "En".
            var preferences = Android.App.Application.Context.GetSharedPreferences("KeyToSteel", FileCreationMode.Private);
            Assert.Equal("En", preferences.GetString("Language", null));

            // The second menu entry is Regular Search, so its title shows that the switch back
            // reached the menu too.
            ChooseLanguage("Persian / فارسی");
            Assert.Equal("جستجوی ساده", MenuList.ItemsSource.Cast<HomeMenuItem>().ElementAt(1).Title);
        }

        [Fact]
        public void AdvancedSearchFiltersByEveryField()
        {
            Open("AdvancedSearch");
            Type("MaterialEntry", "C");
            // Both pickers are set inside one Run. The standard is found by its shown text, while
            // the group simply takes index 1.
            PhoneRuntime.Run(() =>
            {
                var standards = Find<Picker>("StandardPicker");
                standards.SelectedIndex = standards.Items.IndexOf("Germany / DIN");
                Find<Picker>("GroupPicker").SelectedIndex = 1;
            });
            Type("StandardNoEntry", "10083");
            Type("StandardDescEntry", "alloy");
            Tap("SearchButton");

            // Designation, standard, group, number and description all narrow the result together,
            // and only one grade meets all five.
            Assert.Equal(new[] { "42CrMo4" }, Items("Materials").Cast<Material>().Select(x => x.MaterialDesignation));
        }

        [Fact]
        public void MechanicalSearchTakesTheBoundsAndTheSwitches()
        {
            Open("AdvancedSearch");
            // Tab(1) moves to the tab that holds the mechanical bounds.
            Tab(1);
            Type("YieldStressMin", "400");
            PhoneRuntime.Run(() => Find<Switch>("HasHeatTreatment").IsToggled = true);
            Tap("SearchButton");

            // OrderBy makes the check independent of the order in which the query returns the
            // grades.
            Assert.Equal(new[] { "42CrMo4", "C45" }, Items("Materials").Cast<Material>().Select(x => x.MaterialDesignation).OrderBy(x => x));
        }

        [Fact]
        public void ChemicalSearchListsTheGradesAndTellsWhenEveryFieldIsBlank()
        {
            Open("AdvancedSearch");
            Tab(2);
            // With every field blank, a search gives the no-match message rather than listing all
            // grades.
            Tap("SearchButton");

            Assert.Contains(PhoneRuntime.Lines, x => x.Contains(Text("There are no materials, that match entered criteria")));

            // C in 0.35–0.45 and Cr in 0.8–1.5 leave three grades. DataManagerTests narrows the
            // same bounds to one by adding Mo.
            Type("CMin", "0.35");
            Type("CMax", "0.45");
            Type("CrMin", "0.8");
            Type("CrMax", "1.5");
            Tap("SearchButton");

            Assert.Equal(new[] { "4140", "42CrMo4", "SCM440" }, Items("Materials").Cast<Material>().Select(x => x.MaterialDesignation).OrderBy(x => x));
        }

        [Fact]
        public void SteelGroupPagesShowTheirDataAndThoseWithoutStayClosed()
        {
            OpenSteelGroups("C45");
            // BindingContext is read through dynamic, so no compile-time type is needed for it.
            Assert.Equal("C45", ((dynamic)Shown.BindingContext).Material);
            Assert.Equal("Germany / DIN", ((dynamic)Shown.BindingContext).CountryStandard);
            Select("SteelGroups", x => ((SteelGroup)x).Subgroup == "EN 10083-2 Steels for quenching and tempering");

            var pages = Items("ListView").Cast<Page>().ToList();
            // There are seven pages, and only the fourth one's label is dimmed to 0.4. Selecting
            // it below must leave MaterialMainView on show, because that page has no data and does
            // not open.
            Assert.Equal(new[] { 1.0, 1, 1, 0.4, 1, 1, 1 }, pages.Select((x, i) => Row("ListView", i).Descendants().OfType<Label>().Single().Opacity));
            OpenPage(3);
            Assert.IsType<MaterialMainView>(PhoneRuntime.Page);

            // Each page is opened from the list and popped again with Back before the next page is
            // opened.
            OpenPage(0);
            Assert.Contains("Shafts, axles, gears and bolts of medium strength", Labels(Shown));
            Back();
            OpenPage(1);
            // The expected values must all appear among the first composition row's labels. Sets
            // make order and repeats irrelevant.
            Assert.Subset(Labels(Row("ChemicalCompositions", 0)).ToHashSet(), new[] { "C", "0.42", "0.5", "0.45" }.ToHashSet());
            Back();
            OpenPage(2);
            Assert.Contains("490", Labels(Row("ListView", 0)));
            // The page opened third has tabs, and Tab(1) to Tab(4) each show a table with its own
            // first row.
            Tab(1);
            Assert.Contains("850", Labels(Row("ListView", 0)));
            Tab(2);
            Assert.Contains("14", Labels(Row("ListView", 0)));
            Tab(3);
            // A blank value in this row is shown as a dash at label position 3.
            Assert.Equal("-", Labels(Row("ListView", 0))[3]);
            Tab(4);
            Assert.Contains("max 207 HB", Labels(Row("ListView", 2)));
            Back();
            OpenPage(4);
            // The labels are joined with "|", so both treatments must sit in one label, split by a
            // line break.
            Assert.Contains($"Normalizing: 840-880 °C, air{System.Environment.NewLine}Hardening: 820-860 °C, water or oil", string.Join("|", Labels(Shown)));
            Back();
            OpenPage(5);
            Assert.Contains("Quenched and tempered", Labels(Row("ListView", 0)));
            Tab(2);
            Assert.Contains("280", Labels(Row("ListView", 0)));

            OpenSteelGroups("X5CrNi18-10");
            // The predicate accepts every row, so the first steel group row is selected.
            Select("SteelGroups", x => true);
            OpenPage(3);
            // Only labels at positions 1, 3, 5, 7 and 9 of the row are compared.
            Assert.Equal(new[] { "100", "157", "191", "450", "-" }, Labels(Row("ListView", 0)).Where((x, i) => i % 2 == 1));
            Tab(1);
            Assert.Equal(new[] { "600", "190", "120", "74" }, Labels(Row("ListView", 3)).Where((x, i) => i % 2 == 1));
        }

        [Fact]
        public void CrossReferenceOpensTheOtherGrade()
        {
            OpenSteelGroups("C45");
            Select("SteelGroups", x => true);
            // The seventh page lists the cross-referenced grades.
            OpenPage(6);
            Assert.Equal(new[] { "1045", "S45C" }, Items("Materials").Cast<Material>().Select(x => x.MaterialDesignation));

            // Selecting a grade in the cross-reference list opens that grade's own SteelGroupView.
            Select("Materials", x => ((Material)x).MaterialDesignation == "1045");

            Assert.IsType<SteelGroupView>(PhoneRuntime.Page);
            Assert.Equal("1045", ((dynamic)Shown.BindingContext).Material);
            Assert.Equal(new[] { "SAE J403 Carbon steel bars" }, Items("SteelGroups").Cast<SteelGroup>().Select(x => x.Subgroup));
        }

        [Fact]
        public void SupplierSearchOpensTheSupplierWithItsProducts()
        {
            Open("SupplierSearch");
            // Both pickers are set by their shown text. IndexOf returns -1 when the text is
            // missing, which leaves the picker with no selection.
            PhoneRuntime.Run(() =>
            {
                var materials = Find<Picker>("MaterialPicker");
                materials.SelectedIndex = materials.Items.IndexOf("Austenitic Cast Iron");
                var products = Find<Picker>("ProductPicker");
                products.SelectedIndex = products.Items.IndexOf("Brazing Rod");
            });
            Tap("SearchButton");

            Assert.Equal(new[] { "Pittsburgh Alloy Supply Inc." }, Items("Suppliers").Cast<Supplier>().Select(x => x.Name));

            Select("Suppliers", x => true);

            Assert.IsType<SupplierView>(PhoneRuntime.Page);
            Assert.Contains("400 River Avenue", Labels(Shown));
            // The supplier's second tab lists its products, which must include the material and
            // product searched for.
            Tab(1);
            Assert.Contains(Items("ListView").Cast<SupplierProduct>(), x => x.Material == "Austenitic Cast Iron" && x.Product == "Brazing Rod");
        }

        [Fact]
        public void TappingASponsorOpensItsAddress()
        {
            Open("About");
            Select("ListView", x => ((Sponsor)x).Icon == "Foladsazi");

            // Selecting a sponsor row must log an "[open]" line with the sponsor's address to
            // PhoneRuntime.Lines.
            Assert.Contains("[open] http://steel-sponsor.example/", PhoneRuntime.Lines);
        }

        [Fact]
        public void BusyOverlayShowsOnlyForWorkThatOutlasts100Milliseconds()
        {
            // Lines is cleared first, so only output from this fact can make the first check fail.
            PhoneRuntime.Lines.Clear();
            PhoneRuntime.Run(async () =>
            {
                using (new HUD())
                {
                    // 20 ms is well under 100 ms, so the overlay should never appear and nothing
                    // is logged.
                    await Task.Delay(20);
                }
            });
            Assert.Empty(PhoneRuntime.Lines);

            string during = null;
            PhoneRuntime.Run(async () =>
            {
                using (new HUD())
                {
                    await Task.Delay(300);
                    // The overlay is read inside the using block, while the HUD is still alive
                    // after 300 ms.
                    during = PhoneRuntime.Overlay;
                }
            });
            Assert.Equal("لطفا کمی صبر نمایید", during);
            // Disposing the HUD must remove the overlay again.
            Assert.Null(PhoneRuntime.Overlay);
        }

        [Fact]
        public void OnlyABoldLabelGetsTheBoldFont()
        {
            Assert.Equal("IRANSans-Bold-web.ttf", PhoneRuntime.Draw(new Label { FontAttributes = FontAttributes.Bold }).Control.Typeface.ToString());
            // An italic label is not bold, so it gets the light font.
            Assert.Equal("IRANSans-Light-web.ttf", PhoneRuntime.Draw(new Label { FontAttributes = FontAttributes.Italic }).Control.Typeface.ToString());

            // A label detached from its renderer leaves the renderer with no element.
            var renderer = PhoneRuntime.Draw(new Label { FontAttributes = FontAttributes.Bold });
            // Detaching the element must not throw, and the typeface already set stays in place.
            renderer.SetElement(null);
            Assert.Equal("IRANSans-Bold-web.ttf", renderer.Control.Typeface.ToString());
        }

        /// <summary>
        /// Searches for the exact grade, then selects the result row with that designation, leaving
        /// the grade's steel groups on show.
        /// </summary>
        private static void OpenSteelGroups(string grade)
        {
            Open("RegularSearch");
            Type("MaterialEntry", grade);
            Tap("SearchButton");
            Select("Materials", x => ((Material)x).MaterialDesignation == grade);
        }

        /// <summary>
        /// The index counts from zero. Items is read again inside the predicate, so the row is
        /// compared against the list as it is at that moment.
        /// </summary>
        private static void OpenPage(int index)
        {
            Select("ListView", x => x == Items("ListView").Cast<object>().ElementAt(index));
        }

        /// <summary>
        /// Pops the page on show through its own Navigation, inside Run.
        /// </summary>
        private static void Back()
        {
            PhoneRuntime.Run(() => PhoneRuntime.Page.Navigation.PopAsync());
        }

        /// <summary>
        /// Replaces the Choose hook with one that always returns the given choice, then opens the
        /// Language entry. The hook stays in place after this method returns.
        /// </summary>
        private static void ChooseLanguage(string choice)
        {
            PhoneRuntime.Choose = (title, choices) => choice;
            Open("Language");
        }
    }
}
