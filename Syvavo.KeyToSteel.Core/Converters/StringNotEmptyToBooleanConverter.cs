using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Converters
{
    /// <summary>
    /// True for a text with something in it, so an empty comment takes no room.
    /// </summary>
    public class StringNotEmptyToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
