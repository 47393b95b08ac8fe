using System;
using System.Linq;
using System.Security.Cryptography;

namespace CaldeTec.Services.Helpers
{
    /// <summary>
    /// String helper
    /// </summary>
    public partial class StringHelper : IStringHelper
    {
        #region Methods

        /// <summary>
        /// Hides a company name but its first and last characters: "Acme" gives "A**e"
        /// </summary>
        public virtual string HideCompanyName(string companyName)
        {
            if (string.IsNullOrEmpty(companyName) || companyName.Length <= 2)
                return companyName;

            return companyName[0] + new string('*', companyName.Length - 2) + companyName[companyName.Length - 1];
        }

        /// <summary>
        /// A random string of letters and digits of the given size
        /// </summary>
        public virtual string CreateUniqueString(int size)
        {
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
            var data = new byte[size];
            using (var crypto = new RNGCryptoServiceProvider())
            {
                crypto.GetBytes(data);
            }

            return new string(data.Select(b => chars[b % chars.Length]).ToArray());
        }

        #endregion
    }
}
