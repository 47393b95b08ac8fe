namespace CaldeTec.Services.Helpers
{
    /// <summary>
    /// Represents a string helper
    /// </summary>
    public interface IStringHelper
    {

        /// <summary>
        /// Hide company name except first and last char
        /// </summary>
        /// <returns>A new string with * characters instead of company name</returns>
        string HideCompanyName(string companyName);

        /// <summary>
        /// Create Unique String using given size
        /// </summary>
        /// <param name="size">Size</param>
        /// <returns>Unique string</returns>
        string CreateUniqueString(int size);
    }
}
