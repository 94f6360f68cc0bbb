using System;
using Syvavo.KeyToSteel.Core.Converters;
using Syvavo.KeyToSteel.Core.Helpers;
using Xamarin.Forms;
using Xunit;

namespace Syvavo.KeyToSteel.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ToDoubleOrNullGivesNullForBlankOrUnparsableText()
        {
            Assert.Null(((string)null).ToDoubleOrNull());
            Assert.Null("".ToDoubleOrNull());
            Assert.Null("abc".ToDoubleOrNull());
            Assert.Equal(235d, "235".ToDoubleOrNull());
        }

        [Fact]
        public void PrettyStringShowsBlankAsDash()
        {
            var converter = new PrettyStringConverter();
            Assert.Equal("-", converter.Convert(null, typeof(string), null, null));
            Assert.Equal("-", converter.Convert("  ", typeof(string), null, null));
            // A number is turned into its text, so 0.45 gives "0.45".
            Assert.Equal("0.45", converter.Convert(0.45, typeof(string), null, null));
        }

        [Fact]
        public void NormalizeNewLineTurnsEveryLineBreakIntoOne()
        {
            var converter = new NormalizeNewLineConverter();
            var nl = Environment.NewLine;
            // "\r\n", "\r", "\n\r" and a single "\n" each become one break, so "a\r\nb\rc\n\rd"
            // gives a, b, c and d on separate lines. "\n\ne" gives two breaks before e.
            Assert.Equal($"a{nl}b{nl}c{nl}d{nl}{nl}e", converter.Convert("a\r\nb\rc\n\rd\n\ne", typeof(string), null, null));
        }

        [Fact]
        public void CountryToFlagDropsTheCodeInBrackets()
        {
            var converter = new CountryToFlagConverter();
            // "(UK)" is dropped, and the rest is lowercased with underscores and prefixed with
            // "flag_", giving "flag_united_kingdom".
            var withCode = (FileImageSource)converter.Convert("United Kingdom (UK)", typeof(ImageSource), null, null);
            var plain = (FileImageSource)converter.Convert("United Kingdom", typeof(ImageSource), null, null);
            Assert.Equal("flag_united_kingdom", withCode.File);
            Assert.Equal(withCode.File, plain.File);
            Assert.Null(converter.Convert(null, typeof(ImageSource), null, null));
        }

        [Fact]
        public void StringNotEmptyIsFalseOnlyForNoText()
        {
            var converter = new StringNotEmptyToBooleanConverter();
            Assert.Equal(false, converter.Convert(null, typeof(bool), null, null));
            // Both null and "" give false.
            Assert.Equal(false, converter.Convert("", typeof(bool), null, null));
            Assert.Equal(true, converter.Convert("Quenched", typeof(bool), null, null));
        }
    }
}
