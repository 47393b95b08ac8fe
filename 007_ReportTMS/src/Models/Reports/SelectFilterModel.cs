/*
 * One option value and its display text. GetList in every filter model returns lists of these.
 */
namespace ReportTMS.Models.Reports
{
    public class SelectFilterModel
    {
        public string Value { get; set; }
        public string Display { get; set; }
    }
}
