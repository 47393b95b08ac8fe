using CaldeTec.Core;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Services.Users
{
    /// <summary>
    /// Change password request
    /// </summary>
    public partial class ChangePasswordRequest
    {
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="email">Email</param>
        /// <param name="validateRequest">Whether to validate request (old password)</param>
        /// <param name="newPasswordFormat">New password format</param>
        /// <param name="newPassword">New password</param>
        /// <param name="oldPassword">Old password</param>
        public ChangePasswordRequest(string email, bool validateRequest, PasswordFormat newPasswordFormat,
            string newPassword, string oldPassword = "")
        {
            // Values are stored as given, with no null or format checks; callers validate the
            // email and passwords.
            this.Email = email;
            // When false, the old password is not checked, which suits admin resets or recovery
            // flows where it is unknown.
            this.ValidateRequest = validateRequest;
            this.NewPasswordFormat = newPasswordFormat;
            this.NewPassword = newPassword;
            // The old password defaults to an empty string, so it matters only when
            // ValidateRequest is true.
            this.OldPassword = oldPassword;
        }

        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Whether to validate request (old password)
        /// </summary>
        public bool ValidateRequest { get; set; }

        /// <summary>
        /// New password format
        /// </summary>
        public PasswordFormat NewPasswordFormat { get; set; }

        /// <summary>
        /// New password
        /// </summary>
        public string NewPassword { get; set; }

        /// <summary>
        /// Old password
        /// </summary>
        public string OldPassword { get; set; }
    }
}
