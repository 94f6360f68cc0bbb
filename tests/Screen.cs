/*
 * Drives the app from xUnit tests by name, the way a user would on the phone. AppFixture launches
 * the app once for all tests in the "App" collection, and tests run one at a time against the same
 * app. Screen finds controls on the current page through their XAML names. It makes each change
 * (menu choice, typed text, tap, list selection, tab switch) inside PhoneRuntime.Run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Syvavo.KeyToSteel.Core.Framework;
using Syvavo.KeyToSteel.Droid;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Syvavo.KeyToSteel.Tests
{
    /// <summary>
    /// Starts the app once per test run through MainActivity on the phone runtime, with a fresh
    /// private folder; the app's singletons live for the whole run, as on a phone.
    /// </summary>
    public class AppFixture : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each run gets its own folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "keytosteel-tests-" + Guid.NewGuid().ToString("N"));

        public AppFixture()
        {
            PhoneRuntime.Launch(typeof(MainActivity).Assembly, _folder);
        }

        public void Dispose()
        {
            // Recursive delete removes everything the app wrote under the folder.
            Directory.Delete(_folder, true);
        }
    }

    /// <summary>
    /// Every test class marked [Collection("App")] shares one AppFixture.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// Taps and reads the page on screen by the names its XAML gives.
    /// </summary>
    public static class Screen
    {
        /// <summary>
        /// When the root is a TabbedPage, lookups search only the selected tab.
        /// </summary>
        public static Page Shown => PhoneRuntime.Page is TabbedPage tabbed ? tabbed.CurrentPage : PhoneRuntime.Page;

        /// <summary>
        /// Casts MainPage to FlyoutPage, so this throws if the root page is anything else.
        /// </summary>
        public static ListView MenuList => ((FlyoutPage)PhoneRuntime.App.MainPage).Flyout.FindByName<ListView>("MenuListView");

        public static T Find<T>(string name) where T : Element
        {
            return Shown.FindByName<T>(name) ?? throw new InvalidOperationException($"{Shown.GetType().Name} has no {name}");
        }

        public static void Open(string menuItem)
        {
            PhoneRuntime.Lines.Clear();
            // Single throws unless exactly one menu item has this Name.
            var item = MenuList.ItemsSource.Cast<HomeMenuItem>().Single(x => x.Name == menuItem);
            PhoneRuntime.Run(() => MenuList.SelectedItem = item);
        }

        public static void Type(string entry, string text)
        {
            PhoneRuntime.Run(() => Find<Entry>(entry).Text = text);
        }

        public static void Tap(string button)
        {
            // SendClicked raises Clicked and runs the button's Command, as a real tap does.
            PhoneRuntime.Run(() => ((IButtonController)Find<Button>(button)).SendClicked());
        }

        public static void Select(string list, Func<object, bool> which)
        {
            var listView = Find<ListView>(list);
            // First throws when no item matches, before anything on screen changes.
            var item = Items(list).Cast<object>().First(which);
            PhoneRuntime.Run(() => listView.SelectedItem = item);
        }

        public static IEnumerable Items(string list)
        {
            return Find<ListView>(list).ItemsSource;
        }

        /// <summary>
        /// Builds row index of a list from its template, as the phone shows it.
        /// </summary>
        public static View Row(string list, int index)
        {
            var listView = Find<ListView>(list);
            // Each call builds a new cell from the template, separate from any cell already on
            // screen.
            var cell = (ViewCell)listView.ItemTemplate.CreateContent();
            // An index past the end makes ElementAt throw.
            cell.BindingContext = listView.ItemsSource.Cast<object>().ElementAt(index);
            return cell.View;
        }

        public static List<string> Labels(Element root)
        {
            // Descendants includes nested layouts; a Label without Text adds a null.
            return root.Descendants().OfType<Label>().Select(x => x.Text).ToList();
        }

        public static void Tab(int index)
        {
            var tabbed = (TabbedPage)PhoneRuntime.Page;
            PhoneRuntime.Run(() => tabbed.CurrentPage = tabbed.Children[index]);
        }

        public static string Text(string key)
        {
            return Localizer.Instance.GetString(key);
        }
    }
}
