/*
 * Extension that parses text to a double with the current culture, giving null for null, empty or
 * unparsable input instead of throwing.
 */
namespace Syvavo.KeyToSteel.Core.Helpers
{
    public static class MathHelper
    {
        public static double? ToDoubleOrNull(this string s)
        {
            if (string.IsNullOrEmpty(s)) return null;

            double result;

            if (double.TryParse(s, out result))
            {
                return result;
            }

            return null;
        }
    }
}
