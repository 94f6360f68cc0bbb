/*
 * Checks Localizer.Instance and TranslateExtension in English and Persian. InLanguage switches the
 * language inside PhoneRuntime.Run and restores the previous one in finally, so facts that run
 * later keep the language they expect.
 */
using System;
using Syvavo.KeyToSteel.Core.Framework;
using Xunit;

namespace Syvavo.KeyToSteel.Tests
{
    [Collection("App")]
    public class LocalizerTests
    {
        [Fact]
        public void EnglishPassesKeysThroughAndAMissingPersianKeyIsMarked()
        {
            InLanguage("En", () =>
            {
                Assert.Equal("Regular Search", Localizer.Instance.GetString("Regular Search"));
                // In English an unknown key comes back unchanged, while in Persian it comes back
                // with "+++" appended.
                Assert.Equal("No such key", Localizer.Instance.GetString("No such key"));
            });
            InLanguage("Fa", () =>
            {
                Assert.Equal("جستجوی ساده", Localizer.Instance.GetString("Regular Search"));
                Assert.Equal("No such key+++", Localizer.Instance.GetString("No such key"));
            });
        }

        [Fact]
        public void TranslateReadsUnderscoresAsSpacesStarsAsLineBreaksAndPutsTheColonByLanguage()
        {
            InLanguage("En", () =>
            {
                // Underscores turn into spaces, "*" turns into a line break, and in English the
                // colon is added at the end.
                Assert.Equal($"Properties on {Environment.NewLine}Elevated Temp:", Translate("Properties_on_*Elevated_Temp", true));
                Assert.Equal("Regular Search", Translate("Regular_Search", false));
            });
            // In Persian the colon is put in front of the text instead.
            InLanguage("Fa", () => Assert.Equal(":جستجوی ساده", Translate("Regular_Search", true)));
        }

        private static string Translate(string text, bool withColon)
        {
            // ProvideValue is called with a null service provider.
            return (string)new TranslateExtension { Text = text, WithColon = withColon }.ProvideValue(null);
        }

        private static void InLanguage(string language, Action check)
        {
            var previous = Localizer.Instance.Language;
            PhoneRuntime.Run(() => Localizer.Instance.SetLanguage(language));
            try
            {
                check();
            }
            finally
            {
                PhoneRuntime.Run(() => Localizer.Instance.SetLanguage(previous));
            }
        }
    }
}
