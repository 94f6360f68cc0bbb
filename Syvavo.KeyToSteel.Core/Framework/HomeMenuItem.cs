/*
 * Menu entry whose Name and Icon are stored as given, while Title looks up the stored key through
 * Localizer each time it is read.
 */
using Syvavo.KeyToSteel.Core.ViewModels;

namespace Syvavo.KeyToSteel.Core.Framework
{
    public class HomeMenuItem : ModelBase
    {
        private readonly string _title;

        public HomeMenuItem(string name, string title, string icon)
        {
            Name = name;
            _title = title;
            Icon = icon;
        }

        public string Name { get; set; }

        public string Title{ get { return Localizer.Instance.GetString(_title); } }

        public string Icon { get; set; }
    }
}
