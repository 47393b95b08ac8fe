/*
 * Constant setting-key strings for the two PDF logo picture ids.
 */
namespace ReportTMS.Extensions
{
    public static class PdfSettings
    {
        public const string LogoPictureId = "pdfsettings.logopictureid";
        public const string SecondLogoPictureId = "pdfsettings.secondlogopictureid";
    }
}
