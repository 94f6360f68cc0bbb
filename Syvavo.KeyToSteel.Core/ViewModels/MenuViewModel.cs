using System.Collections.Generic;
using Syvavo.KeyToSteel.Core.Framework;

namespace Syvavo.KeyToSteel.Core.ViewModels
{
    /// <summary>
    /// The side menu; each item's Name is what MenuView's switch reads.
    /// </summary>
    public class MenuViewModel : ModelBase
    {
        private IList<HomeMenuItem> _items;

        public MenuViewModel()
        {
            _items = CreateItems();
        }

        public string Title => Localizer.Instance.GetString("Key to Steel");

        public IList<HomeMenuItem> Items
        {
            get { return _items; }
            private set
            {
                _items = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Items read their titles on every read, so new items make the list show the current
        /// language.
        /// </summary>
        public void Refresh()
        {
            OnPropertyChanged(nameof(Title));
            Items = CreateItems();
        }

        private static IList<HomeMenuItem> CreateItems()
        {
            return new List<HomeMenuItem>
            {
                new HomeMenuItem("Home", "Home", "Home"),
                new HomeMenuItem("RegularSearch", "Regular Search", "RegularSearch"),
                new HomeMenuItem("AdvancedSearch", "Advanced Search", "AdvancedSearch"),
                new HomeMenuItem("SupplierSearch", "Supplier Search", "SupplierSearch"),
                new HomeMenuItem("Language", "Language", "Language"),
                new HomeMenuItem("About", "About", "About")
            };
        }
    }
}
