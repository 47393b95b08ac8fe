namespace ReportTMS.Models
{
    /// <summary>
    /// The CaldeTec store; Url ends with "/".
    /// </summary>
    public class Store
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
    }
}
