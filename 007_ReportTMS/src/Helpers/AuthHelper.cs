using ReportTMS.Models.Auth;
using ReportTMS.Models.User;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Text;

namespace ReportTMS.Helpers
{
    /// <summary>
    /// Signs users in against CaldeTec's User table and checks their report rights.
    /// </summary>
    public static class AuthHelper
    {
        /// <summary>
        /// CaldeTec's password formats (User.PasswordFormatId).
        /// </summary>
        private enum PasswordFormat
        {
            Clear = 0,
            Hashed = 1,
            Encrypted = 2
        }

        #region Methods

        /// <summary>
        /// The active, undeleted user with this e-mail whose stored password matches, or null.
        /// </summary>
        public static LoginModel ValidateUser(string email, string password)
        {
            if (string.IsNullOrEmpty(email) || password == null)
                return null;

            var table = DatabaseHelper.Run<DataTable>("select Id, Email, Password, PasswordFormatId, PasswordSalt from `User` where Email = @email and IsActive = 1 and IsDeleted = 0",
                new Dictionary<string, object> { { "email", email } }, CommandType.Text, DatabaseHelper.RunTypes.Reader);

            foreach (DataRow row in table.Rows)
            {
                var stored = row["Password"] as string;
                var salt = row["PasswordSalt"] as string;
                string given;
                switch ((PasswordFormat)Convert.ToInt32(row["PasswordFormatId"]))
                {
                    case PasswordFormat.Hashed:
                        given = CreatePasswordHash(password, salt, "SHA1");
                        break;
                    case PasswordFormat.Encrypted:
                        given = EncryptText(password, GetEncryptionKey());
                        break;
                    default:
                        given = password;
                        break;
                }
                if (given != null && given == stored)
                    return new LoginModel { Id = Convert.ToInt32(row["Id"]), Email = row["Email"] as string };
            }
            return null;
        }

        /// <summary>
        /// The user's active roles; Name is the role's system name (its name when it has none).
        /// </summary>
        public static List<RoleModel> GetUserRoles(int userId)
        {
            var table = DatabaseHelper.Run<DataTable>("select r.Id, coalesce(nullif(r.SystemName, ''), r.Name) as Name from UserRole r join User_UserRole_Mapping m on m.UserRole_Id = r.Id where m.User_Id = @userId and r.Active = 1",
                new Dictionary<string, object> { { "userId", userId } }, CommandType.Text, DatabaseHelper.RunTypes.Reader);
            return table.ConvertDataTable<RoleModel>();
        }

        /// <summary>
        /// The user's row.
        /// </summary>
        public static UserModel GetUserInformations(int userId)
        {
            var table = DatabaseHelper.Run<DataTable>("select *, Id as UserId from `User` where Id = @userId",
                new Dictionary<string, object> { { "userId", userId } }, CommandType.Text, DatabaseHelper.RunTypes.Reader);
            return table.ConvertDataTable<UserModel>().FirstOrDefault();
        }

        /// <summary>
        /// True when one of the user's active roles is mapped to the active report of this name.
        /// </summary>
        public static bool AuthorizeReport(string reportName, ClaimsPrincipal user)
        {
            var userId = GetCurrentUserId(user);
            if (userId == 0)
                return false;

            var count = DatabaseHelper.Run<long>("select count(*) from Report rp join ReportRoleMapping rm on rm.Report_Id = rp.Id join UserRole r on r.Id = rm.UserRole_Id and r.Active = 1 join User_UserRole_Mapping m on m.UserRole_Id = r.Id where rp.Name = @reportName and rp.Active = 1 and m.User_Id = @userId",
                new Dictionary<string, object> { { "reportName", reportName }, { "userId", userId } }, CommandType.Text, DatabaseHelper.RunTypes.Scalar);
            return count > 0;
        }

        /// <summary>
        /// The signed-in user's id, 0 when nobody is signed in.
        /// </summary>
        public static int GetCurrentUserId(ClaimsPrincipal user)
        {
            var value = user?.FindFirst(ClaimTypes.NameIdentifier)?.Value;
            return int.TryParse(value, out var id) ? id : 0;
        }

        public static string GetCurrentUserFullName(ClaimsPrincipal user)
        {
            return $"{user?.FindFirst(ClaimTypes.Name)?.Value} {user?.FindFirst(ClaimTypes.Surname)?.Value}".Trim();
        }

        public static string GetCurrentUserRole(ClaimsPrincipal user)
        {
            return string.Join(", ", user?.FindAll(ClaimTypes.Role).Select(c => c.Value) ?? Enumerable.Empty<string>());
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Uppercase hex hash of the password followed by its salt.
        /// </summary>
        private static string CreatePasswordHash(string password, string saltKey, string passwordFormat)
        {
            using (var algorithm = passwordFormat == "SHA1" ? (HashAlgorithm)SHA1.Create() : passwordFormat == "SHA256" ? SHA256.Create() : SHA512.Create())
                return Convert.ToHexString(algorithm.ComputeHash(Encoding.UTF8.GetBytes(password + saltKey)));
        }

        /// <summary>
        /// TripleDES of the UTF-16 text, keyed by the first 16 characters of the encryption key
        /// (the last 8 of them are the IV), as base64.
        /// </summary>
        private static string EncryptText(string plainText, string encryptionKey)
        {
            if (string.IsNullOrEmpty(encryptionKey) || encryptionKey.Length < 16)
                return null;
            using (var des = TripleDES.Create())
            {
                des.Key = Encoding.UTF8.GetBytes(encryptionKey.Substring(0, 16));
                des.IV = Encoding.UTF8.GetBytes(encryptionKey.Substring(8, 8));
                var bytes = Encoding.Unicode.GetBytes(plainText);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static string GetEncryptionKey()
        {
            return DatabaseHelper.Run<string>("select Value from Setting where Name = @name",
                new Dictionary<string, object> { { "name", "securitysettings.encryptionkey" } }, CommandType.Text, DatabaseHelper.RunTypes.Scalar);
        }

        #endregion
    }
}
