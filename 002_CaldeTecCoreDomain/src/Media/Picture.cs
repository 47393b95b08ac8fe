namespace CaldeTec.Core.Domain.Media
{
    /// <summary>
    /// Picture (logo, profile picture).
    /// </summary>
    public class Picture : BaseEntity
    {
        public byte[] PictureBinary { get; set; }
        public string MimeType { get; set; }
        public string SeoFilename { get; set; }
    }
}
