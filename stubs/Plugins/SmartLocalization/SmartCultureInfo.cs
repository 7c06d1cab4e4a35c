// Replacement for SmartLocalization's SmartCultureInfo: the culture of the loaded language file.
namespace SmartLocalization
{
    public class SmartCultureInfo
    {
        public string languageCode;

        public SmartCultureInfo(string languageCode)
        {
            this.languageCode = languageCode;
        }

        public override string ToString()
        {
            return languageCode;
        }
    }
}
