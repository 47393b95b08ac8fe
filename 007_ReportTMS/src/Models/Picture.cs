namespace ReportTMS.Models
{
    /// <summary>
    /// A CaldeTec picture; only its type is read, to name the file.
    /// </summary>
    public class Picture
    {
        public int Id { get; set; }
        public string MimeType { get; set; }
    }
}
