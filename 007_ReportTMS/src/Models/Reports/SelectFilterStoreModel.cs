/*
 * The same value and display pair as SelectFilterModel, plus a UserId.
 */
namespace ReportTMS.Models.Reports
{
    public class SelectFilterStoreModel
    {
        public string Value { get; set; }
        public string Display { get; set; }
        public int UserId { get; set; }
    }
}
