namespace CaldeTec.Core.Utilities.HttpRequest
{
    /// <summary>
    /// Media types of HTTP requests
    /// </summary>
    public static class HttpMediaTypes
    {
        /// <summary>
        /// XML text
        /// </summary>
        public const string TextXml = "text/xml";

        /// <summary>
        /// XML text in UTF-8
        /// </summary>
        public const string TextXmlUTF8 = "text/xml; charset=utf-8";
    }
}
