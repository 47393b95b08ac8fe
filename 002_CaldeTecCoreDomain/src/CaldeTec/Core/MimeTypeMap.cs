namespace CaldeTec.Core
{
    /// <summary>
    /// Maps file extensions to MIME types and back (hands on to the MediaTypeMap.Core package)
    /// </summary>
    public static class MimeTypeMap
    {
        /// <summary>
        /// Gets the MIME type of a file extension
        /// </summary>
        /// <param name="extension">Extension, with or without the leading dot</param>
        /// <returns>MIME type; "application/octet-stream" when unknown</returns>
        public static string GetMimeType(string extension)
        {
            return MimeTypes.MimeTypeMap.GetMimeType(extension);
        }

        /// <summary>
        /// Gets the file extension of a MIME type
        /// </summary>
        /// <param name="mimeType">MIME type</param>
        /// <returns>Extension with the leading dot</returns>
        public static string GetExtension(string mimeType)
        {
            return MimeTypes.MimeTypeMap.GetExtension(mimeType);
        }
    }
}
