namespace CaldeTec.Core.Utilities.HttpRequest
{
    /// <summary>
    /// HTTP method names
    /// </summary>
    public static class HttpMethods
    {
        /// <summary>
        /// POST
        /// </summary>
        public const string POST = "POST";
    }
}
