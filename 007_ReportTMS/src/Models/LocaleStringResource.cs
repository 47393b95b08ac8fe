/*
 * One translated text, keyed by ResourceName within the language given by LanguageId.
 */
using System.ComponentModel.DataAnnotations;

namespace ReportTMS.Models
{
    public class LocaleStringResource
    {
        public int Id { get; set; }
        public int LanguageId { get; set; }
        public string ResourceName { get; set; }
        public string ResourceValue { get; set; }
    }
}
