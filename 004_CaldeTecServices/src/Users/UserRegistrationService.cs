/*
 * Handles sign-in checks and account changes on top of the user service. ValidateUser runs a fixed
 * sequence of state checks before comparing the password. ChangePassword encodes a new password in
 * the requested format, and SetEmail keeps e-mails unique across users. PasswordsMatch is shared
 * by both checks: it turns the entered text into the stored form with the encryption service and
 * compares strings. All writes go through the user service's UpdateUser.
 */
using System;
using System.Linq;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Common;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Security;

namespace CaldeTec.Services.Users
{
    /// <summary>
    /// User registration service: login check, password change and e-mail change
    /// </summary>
    public partial class UserRegistrationService : IUserRegistrationService
    {
        #region Fields

        private readonly IUserService _userService;
        private readonly IEncryptionService _encryptionService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public UserRegistrationService(IUserService userService,
            IEncryptionService encryptionService,
            ILocalizationService localizationService)
        {
            this._userService = userService;
            this._encryptionService = encryptionService;
            this._localizationService = localizationService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Whether the entered password matches the stored one in the user's password format
        /// </summary>
        protected virtual bool PasswordsMatch(User user, string enteredPassword)
        {
            // A missing user or an empty entered password never matches.
            if (user == null || string.IsNullOrEmpty(enteredPassword))
                return false;

            // The entered password is converted into the stored form and compared, rather than the
            // stored value being decoded.
            string savedPassword;
            switch (user.PasswordFormat)
            {
                case PasswordFormat.Clear:
                    savedPassword = enteredPassword;
                    break;
                case PasswordFormat.Encrypted:
                    // This works because EncryptText with the same key string always yields the
                    // same cipher text for the same input.
                    savedPassword = _encryptionService.EncryptText(enteredPassword);
                    break;
                case PasswordFormat.Hashed:
                    // Uses the user's saved salt and the default SHA1 format.
                    savedPassword = _encryptionService.CreatePasswordHash(enteredPassword, user.PasswordSalt);
                    break;
                default:
                    // An unknown format counts as no match.
                    return false;
            }

            // Equals is an exact, case-sensitive comparison, and a null stored password never
            // matches.
            return user.Password != null && user.Password.Equals(savedPassword);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validate user
        /// </summary>
        public virtual UserLoginResults ValidateUser(string usernameOrEmail, string password)
        {
            // The lookup is by e-mail only. Deleted users are found too, so the next checks can
            // report them.
            var user = _userService.GetUserByEmail(usernameOrEmail);

            // The checks run in this order and the first one that fails decides the result; a
            // deleted user with a wrong password gets Deleted, not WrongPassword.
            if (user == null)
                return UserLoginResults.UserNotExist;
            if (user.IsDeleted)
                return UserLoginResults.Deleted;
            if (!user.IsActive)
                return UserLoginResults.NotActive;
            // A user with no active role is reported as NotRegistered.
            if (!user.UserRoles.Any(ur => ur.Active))
                return UserLoginResults.NotRegistered;
            // A non-empty activation token attribute means activation is not finished.
            if (!string.IsNullOrEmpty(user.GetAttribute<string>(SystemUserAttributeNames.AccountActivationToken)))
                return UserLoginResults.NotActivated;
            if (!PasswordsMatch(user, password))
                return UserLoginResults.WrongPassword;

            // Only a fully successful login updates LastLoginDate and saves the user.
            user.LastLoginDate = DateTime.Now;
            _userService.UpdateUser(user);

            return UserLoginResults.Successful;
        }

        /// <summary>
        /// Change password
        /// </summary>
        public virtual ChangePasswordResult ChangePassword(ChangePasswordRequest request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            var result = new ChangePasswordResult();
            // Each check stops at the first problem, so the result holds at most one error.
            if (string.IsNullOrWhiteSpace(request.Email))
            {
                result.AddError(_localizationService.GetResource("Account.ChangePassword.Errors.EmailIsNotProvided"));
                return result;
            }
            if (string.IsNullOrWhiteSpace(request.NewPassword))
            {
                result.AddError(_localizationService.GetResource("Account.ChangePassword.Errors.PasswordIsNotProvided"));
                return result;
            }

            var user = _userService.GetUserByEmail(request.Email);
            if (user == null)
            {
                result.AddError(_localizationService.GetResource("Account.ChangePassword.Errors.EmailNotFound"));
                return result;
            }

            // When ValidateRequest is false the old password is not checked at all.
            if (request.ValidateRequest && !PasswordsMatch(user, request.OldPassword))
            {
                result.AddError(_localizationService.GetResource("Account.ChangePassword.Errors.OldPasswordDoesntMatch"));
                return result;
            }

            switch (request.NewPasswordFormat)
            {
                case PasswordFormat.Clear:
                    user.Password = request.NewPassword;
                    break;
                case PasswordFormat.Encrypted:
                    user.Password = _encryptionService.EncryptText(request.NewPassword);
                    break;
                case PasswordFormat.Hashed:
                    // A fresh 5-byte salt, 8 Base64 characters, is made on every change. It is
                    // saved with the hash so PasswordsMatch can use it later.
                    var saltKey = _encryptionService.CreateSaltKey(5);
                    user.PasswordSalt = saltKey;
                    user.Password = _encryptionService.CreatePasswordHash(request.NewPassword, saltKey);
                    break;
            }
            // The format is stored alongside the password so that PasswordsMatch later picks the
            // matching comparison.
            user.PasswordFormat = request.NewPasswordFormat;
            _userService.UpdateUser(user);

            // A result with no errors means the change was saved.
            return result;
        }

        /// <summary>
        /// Sets a user e-mail; an e-mail another user holds is refused
        /// </summary>
        public virtual void SetEmail(User user, string newEmail)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            if (newEmail == null)
                throw new ArgumentNullException("newEmail");

            // The trimmed e-mail is both the one checked for duplicates and the one stored.
            newEmail = newEmail.Trim();

            var user2 = _userService.GetUserByEmail(newEmail);
            // Finding the same user is allowed, so setting a user's own e-mail again succeeds.
            // Because the lookup also finds deleted users, their e-mails stay taken.
            if (user2 != null && user.Id != user2.Id)
                throw new ArgumentException(_localizationService.GetResource("Account.EmailUsernameErrors.EmailAlreadyExists"));

            user.Email = newEmail;
            _userService.UpdateUser(user);
        }

        #endregion
    }
}
