using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Converters
{
    /// <summary>
    /// The stored texts mix CR LF, LF CR and lone CR or LF; each of them becomes one newline.
    /// </summary>
    public class NormalizeNewLineConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            return text == null ? null : Regex.Replace(text, "\r\n|\n\r|\r|\n", Environment.NewLine);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
