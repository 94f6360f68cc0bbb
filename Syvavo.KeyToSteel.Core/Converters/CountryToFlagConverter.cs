using System;
using System.Globalization;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Converters
{
    /// <summary>
    /// Turns a country, "Germany" or "Germany (D)", into its flag image, "flag_germany"; the
    /// code in brackets is dropped so both lists share one image.
    /// </summary>
    public class CountryToFlagConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var country = value as string;
            if (string.IsNullOrWhiteSpace(country))
                return null;

            var bracket = country.IndexOf('(');
            if (bracket >= 0)
                country = country.Substring(0, bracket);

            return (ImageSource)("flag_" + country.Trim().ToLowerInvariant().Replace(' ', '_'));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
