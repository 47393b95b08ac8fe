/*
 * Row shape of a language record. GlobalService keeps only Published rows and turns
 * LanguageCulture into the supported request cultures.
 */
namespace ReportTMS.Models
{
    public class Language
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string LanguageCulture { get; set; }
        public string UniqueSeoCode { get; set; }
        public string FlagImageFileName { get; set; }
        public bool Rtl { get; set; }
        public int DefaultCurrencyId { get; set; }
        public bool Published { get; set; }
        public int DisplayOrder { get; set; }
    }
}
