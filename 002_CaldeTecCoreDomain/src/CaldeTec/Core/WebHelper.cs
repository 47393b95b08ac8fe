using System;
using System.IO;
using System.Security.Cryptography;
using System.Web.Hosting;

namespace CaldeTec.Core
{
    /// <summary>
    /// Web helper
    /// </summary>
    public partial class WebHelper : IWebHelper
    {
        #region Methods

        /// <summary>
        /// Maps a virtual path to a physical disk path; outside ASP.NET, relative to the base directory
        /// </summary>
        /// <param name="path">The path to map. E.g. "~/bin"</param>
        /// <returns>The physical path. E.g. "c:\inetpub\wwwroot\bin"</returns>
        public virtual string MapPath(string path)
        {
            if (HostingEnvironment.IsHosted)
                return HostingEnvironment.MapPath(path);

            var relative = path.Replace("~/", "").TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative);
        }

        /// <summary>
        /// Returns a random integer in a range
        /// </summary>
        /// <param name="min">Minimum number (inclusive)</param>
        /// <param name="max">Maximum number (exclusive)</param>
        /// <returns>Result</returns>
        public virtual int GenerateRandomInteger(int min = 0, int max = int.MaxValue)
        {
            var bytes = new byte[4];
            using (var generator = RandomNumberGenerator.Create())
                generator.GetBytes(bytes);
            return new Random(BitConverter.ToInt32(bytes, 0)).Next(min, max);
        }

        #endregion
    }
}
