namespace CaldeTec.Core
{
    /// <summary>
    /// Web helper
    /// </summary>
    public interface IWebHelper
    {
        /// <summary>
        /// Maps a virtual path to a physical disk path
        /// </summary>
        /// <param name="path">The path to map. E.g. "~/bin"</param>
        /// <returns>The physical path. E.g. "c:\inetpub\wwwroot\bin"</returns>
        string MapPath(string path);

        /// <summary>
        /// Returns a random integer in a range
        /// </summary>
        /// <param name="min">Minimum number (inclusive)</param>
        /// <param name="max">Maximum number (exclusive)</param>
        /// <returns>Result</returns>
        int GenerateRandomInteger(int min = 0, int max = int.MaxValue);
    }
}
