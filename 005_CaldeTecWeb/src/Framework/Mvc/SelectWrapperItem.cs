namespace CaldeTec.Web.Framework.Mvc
{
    /// <summary>
    /// An option of a searchable drop-down, as its script reads it from JSON
    /// </summary>
    public class SelectWrapperItem
    {
        /// <summary>
        /// Gets or sets the value
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// Gets or sets the text
        /// </summary>
        public string text { get; set; }

        /// <summary>
        /// Gets or sets whether the option is selected
        /// </summary>
        public bool selected { get; set; }
    }
}
