/*
 * Signs users in and out with a forms authentication cookie and resolves the current user from it.
 * SignIn writes an encrypted ticket whose user data is the e-mail, and GetAuthenticatedUser later
 * reads that e-mail back from the request identity and loads the user through IUserService. The
 * resolved user is kept in a field, so one service instance looks the user up at most once. SignIn
 * and SignOut set and clear that field.
 */
using System;
using System.Web;
using System.Web.Security;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;

namespace CaldeTec.Services.Authentication
{
    /// <summary>
    /// Authentication by the forms authentication cookie, which carries the user's e-mail
    /// </summary>
    public partial class FormsAuthenticationService : IAuthenticationService
    {
        #region Fields

        private readonly HttpContextBase _httpContext;
        private readonly IUserService _userService;
        private readonly TimeSpan _expirationTimeSpan;

        /// <summary>
        /// Set by SignIn and by a successful lookup, and cleared by SignOut; while it is set,
        /// GetAuthenticatedUser returns it without reading the request.
        /// </summary>
        private User _cachedUser;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public FormsAuthenticationService(HttpContextBase httpContext, IUserService userService)
        {
            this._httpContext = httpContext;
            this._userService = userService;
            this._expirationTimeSpan = FormsAuthentication.Timeout;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Signs the user in: sets the authentication cookie
        /// </summary>
        public virtual void SignIn(User user, bool createPersistentCookie)
        {
            var now = DateTime.Now;
            // Both the ticket name and its user data hold the e-mail, and GetAuthenticatedUser
            // reads the user data. Expiry is now plus the configured forms timeout, so with a
            // 30-minute timeout the ticket runs out 30 minutes after sign-in.
            var ticket = new FormsAuthenticationTicket(
                1,
                user.Email,
                now,
                now.Add(_expirationTimeSpan),
                createPersistentCookie,
                user.Email,
                FormsAuthentication.FormsCookiePath);

            var cookie = new HttpCookie(FormsAuthentication.FormsCookieName, FormsAuthentication.Encrypt(ticket))
            {
                HttpOnly = true,
                Secure = FormsAuthentication.RequireSSL,
                Path = FormsAuthentication.FormsCookiePath
            };
            // Only a persistent cookie gets an expiry; any other cookie stays a session cookie
            // that ends with the browser session.
            if (ticket.IsPersistent)
                cookie.Expires = ticket.Expiration;
            if (!string.IsNullOrEmpty(FormsAuthentication.CookieDomain))
                cookie.Domain = FormsAuthentication.CookieDomain;

            _httpContext.Response.Cookies.Add(cookie);
            _cachedUser = user;
        }

        /// <summary>
        /// Signs the user out
        /// </summary>
        public virtual void SignOut()
        {
            _cachedUser = null;
            FormsAuthentication.SignOut();
        }

        /// <summary>
        /// The signed-in user: active and not deleted, or null
        /// </summary>
        public virtual User GetAuthenticatedUser()
        {
            if (_cachedUser != null)
                return _cachedUser;

            if (_httpContext == null || _httpContext.Request == null || !_httpContext.Request.IsAuthenticated
                || !(_httpContext.User.Identity is FormsIdentity identity))
                return null;

            var email = identity.Ticket.UserData;
            if (string.IsNullOrWhiteSpace(email))
                return null;

            var user = _userService.GetUserByEmail(email);
            // An inactive or deleted user is not cached, so the method returns null for that user
            // and looks the user up again on the next call.
            if (user != null && user.IsActive && !user.IsDeleted)
                _cachedUser = user;

            return _cachedUser;
        }

        #endregion
    }
}
