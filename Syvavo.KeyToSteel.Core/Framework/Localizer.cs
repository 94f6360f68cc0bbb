/*
 * Translates English UI text into Persian through one shared instance that holds a fixed
 * English-to-Persian table and the current language code. The instance is built on first use,
 * reading the saved language from the ISettings service found through DependencyService and
 * defaulting to "Fa". GetString returns the key itself for "En" and the table's entry otherwise.
 * SetLanguage changes the code, broadcasts a "LanguageChanged" message through MessagingCenter and
 * saves the choice. Callers such as HomeMenuItem.Title and TranslateExtension call GetString on
 * each read, so they get the language current at that moment.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syvavo.KeyToSteel.Core.Framework  
{
    public class Localizer
    {
        /// <summary>
        /// Created on the first read of Instance and never replaced afterwards.
        /// </summary>
        private static Localizer _instance;
        /// <summary>
        /// English text keys mapped to Persian. Keys must match exactly, including case,
        /// punctuation and spaces, or GetString falls back to the marked key.
        /// </summary>
        private readonly IDictionary<string, string> _stringsFa;
        /// <summary>
        /// Current language code. GetString checks only for "En", so any other value, including
        /// "Fa", selects the Persian table.
        /// </summary>
        private string _language;

        private Localizer()
        {
            _stringsFa = new Dictionary<string, string>
            {
                {"Advanced Search", "جستجوی پیشرفته"},
                {"Regular Search", "جستجوی ساده"},
                {"Key to Steel", "کلید فولاد"},
                {"Supplier Search", "جستجوی تامین کنندگان"},
                {"About", "درباره"},
                {"Language", "زبان"},
                {"Home", "خانه"},
                {"Material", "متریال"},
                {"Country / Standard", "استاندارد / کشور"},
                {"Reset", "مجدد"},
                {"Search", "جستجو"},
                {"List of Materials", "لیست متریال ها"},
                {"Count", "تعداد"},
                {"Product", "محصول"},
                {"Steel Group", "گروه فولاد"},
                {"Country", "کشور"},
                {"General Data", "اطلاعات عمومی"},
                {"Group", "گروه"},
                {"Subgroup", "زیرگروه"},
                {"Comment", "یادداشت"},
                {"Application", "کاربرد"},
                {"Chemical Composition", "ترکیبات شیمیایی"},
                {"Min", "کمینه"},
                {"Max", "بیشینه"},
                {"Approx", "تقریبی"},
                {"Properties on Elevated Temperatures", "خواص دماهای بالا"},
                {"Heat Treatment", "عملیات حرارتی"},
                {"Low Cycle Fatigue 1", "خستگی کم چرخه 1"},
                {"Low Cycle Fatigue 2", "خستگی کم چرخه 2"},
                {"High Cycle Fatigue", "خستگی پر چرخه"},
                {"Fatigue Data", "اطلاعات خستگی"},
                {"Condition", "وضعیت"},
                {"Direction", "جهت"},
                {"Properties on *Elevated Temp", "خواص دماهای بالا"},
                {"Material, Group, Country", "متریال، گروه، کشور"},
                {"Group of Steel", "گروه فولاد"},
                {"Standard Number", "شماره استاندارد"},
                {"Standard Description", "شرح استاندارد"},
                {"<All>", "<همه>"},
                {"Yield Stress (MPa)", "استحکام تسلیم"},
                {"Tensile Stress (MPa)", "استحکام کششی"},
                {"Elongation (%)", "افزایش طول"},
                {"Impact Value (J)", "انرژی ضربه"},
                {"Mechanical Properties", "خواص مکانیکی"},
                {"Min [%]", "کمینه"},
                {"Max [%]", "بیشینه"},
                {"There are no materials, that match entered criteria", "نتیجه ای یافت نشد"},
                {"Message", "پیغام"},
                {"OK", "تایید"},
                {"Cross Reference Table", "متریال های مشابه"},
                {"Supplier / Manufacturer", "تولید کننده / تامین کننده"},
                {"Dimension and/or Heat Treatment", "ابعاد و یا عملیات حرارتی"},
                {"Hardness", "سختی"},
                {"Temperature (°C)", "دما"},
                {"0.2% Yield Stress (MPa)", "0.2% استحکام تسلیم"},
                {"1% Yield Stress (MPa)", "1% استحکام تسلیم"},
                {"Tensile Strength (MPa)", "مقاومت کششی"},
                {"Creep Rapture Strength (MPa)", "استحکام خزشی"},
                {"Fatigue Limit (MPa)", "حد خستگی"},
                {"Cyclic Yield Strength (MPa)", "مقاومت تسلیم چرخشی"},
                {"Cyclic Strength Exponent", "نمای مقاومت چرخشی"},
                {"Cyclic Strength Coefficient (MPa)", "ضریب مقاومت چرخشی"},
                {"Fatigue Strength Coefficient (MPa)", "ضریب مقاومت خستگی"},
                {"Fatigue Strength Exponent", "نمای مقاومت خستگی"},
                {"Fatigue Ductility Coefficient", "ضریب شکل پذیری خستگی"},
                {"Fatigue Ductility Exponent", "نمای شکل پذیری خستگی"},
                {"There are no suppliers / manufacturers, that match entered criteria", "نتیجه ای یافت نشد"},
                {"List of Suppliers", "لیست تامین کنندگان"},
                {"Supplier", "تامین کننده"},
                {"Address", "آدرس"},
                {"Phone", "تلفن"},
                {"Fax", "فکس"},
                {"Materials & Products", "متریال ها و محصولات"},
            };

            // An ISettings implementation must be registered with DependencyService before
            // Instance is first read.
            var settings = DependencyService.Get<ISettings>();

            // A missing saved value yields Persian.
            _language = settings.Get("Language") ?? "Fa";
        }

        public static Localizer Instance
        {
            // Builds the instance on first access; every later read returns the same object.
            get {return _instance ?? (_instance = new Localizer());}
        }

        public string Language
        {
            get { return _language; }
        }
        public void SetLanguage(string language)
        {
            // Set before the message goes out, so handlers that call GetString already get the new
            // language.
            _language = language;

            MessagingCenter.Send(this, "LanguageChanged", language);

            // Saved after notifying, so the next start reads the same language in the constructor.
            DependencyService
                .Get<ISettings>()
                .Set("Language", language);
        }

        /// <summary>
        /// Example: with "En", the key "Search" comes back unchanged; with "Fa" it returns the
        /// Persian entry; an unlisted key such as "Foo" returns "Foo+++".
        /// </summary>
        public string GetString(string key)
        {
            if (_language == "En")
                return key;

            if (!_stringsFa.ContainsKey(key))
                return key + "+++";

            return _stringsFa[key];
        }
    }
}
