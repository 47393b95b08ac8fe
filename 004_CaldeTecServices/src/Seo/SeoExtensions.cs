using System.Text;

namespace CaldeTec.Services.Seo
{
    /// <summary>
    /// SEO extensions
    /// </summary>
    public static class SeoExtensions
    {
        /// <summary>
        /// Gets an SEO-friendly name: lower case letters, digits and hyphens
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="convertNonWesternChars">Whether Turkish and other accented letters become Latin ones</param>
        /// <param name="allowUnicodeCharsInUrls">Whether other Unicode letters stay</param>
        /// <returns>Result</returns>
        public static string GetSeName(this string name, bool convertNonWesternChars = true, bool allowUnicodeCharsInUrls = false)
        {
            if (string.IsNullOrEmpty(name))
                return name;

            const string okChars = "abcdefghijklmnopqrstuvwxyz1234567890 _-";
            const string fromChars = "çğıöşüâêîôûàáäèéëìíïòóùúñ";
            const string toChars = "cgiosuaeiouaaaeeeiiiooouun";

            name = name.Trim().ToLowerInvariant();

            var sb = new StringBuilder();
            foreach (char c in name)
            {
                var c2 = c;
                if (convertNonWesternChars)
                {
                    var index = fromChars.IndexOf(c2);
                    if (index >= 0)
                        c2 = toChars[index];
                }

                if (okChars.IndexOf(c2) >= 0 || (allowUnicodeCharsInUrls && char.IsLetterOrDigit(c2)))
                    sb.Append(c2);
            }

            var name2 = sb.ToString().Replace(" ", "-");
            while (name2.Contains("--"))
                name2 = name2.Replace("--", "-");
            while (name2.Contains("__"))
                name2 = name2.Replace("__", "_");

            return name2;
        }
    }
}
