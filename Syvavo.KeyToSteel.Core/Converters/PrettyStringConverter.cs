using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Converters
{
    /// <summary>
    /// Shows a missing or blank value as "-" so an empty cell still reads as a value.
    /// </summary>
    public class PrettyStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString();
            return string.IsNullOrWhiteSpace(text) ? "-" : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
