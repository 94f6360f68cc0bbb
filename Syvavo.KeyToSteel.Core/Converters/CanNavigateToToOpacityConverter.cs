using System;
using System.Globalization;
using Syvavo.KeyToSteel.Core.Framework;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Converters
{
    /// <summary>
    /// Dims a page entry that MaterialMainView would not open; the page is asked first, then its
    /// view model, as MaterialMainView does.
    /// </summary>
    public class CanNavigateToToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var page = value as Page;
            var navigate = (page as INavigate) ?? page?.BindingContext as INavigate;
            return navigate != null && !navigate.CanNavigateTo ? 0.4 : 1.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
