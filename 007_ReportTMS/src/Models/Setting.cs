namespace ReportTMS.Models
{
    /// <summary>
    /// A CaldeTec setting row (name and value).
    /// </summary>
    public class Setting
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
