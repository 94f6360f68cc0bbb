/*
 * XAML markup extension that turns Text into localized text. Underscores become spaces to form the
 * Localizer key, and asterisks in the result become line breaks. WithColon adds a colon before the
 * text for "Fa" and after it for any other language. Null Text yields an empty string.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syvavo.KeyToSteel.Core.Framework
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public string Text { get; set; }
        public bool WithColon { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return string.Empty;

            var key = Text.Replace('_', ' ');
            var result = Localizer.Instance.GetString(key);

            result = result.Replace("*", Environment.NewLine);

            if (WithColon)
            {
                if (Localizer.Instance.Language == "Fa")
                {
                    result= ":" + result;
                }
                else
                {
                    result += ":";
                }
            }
          
            return result;
        }
    }
}
