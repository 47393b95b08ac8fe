using CaldeTec.Core.Configuration;

namespace CaldeTec.Web.Framework.Security.Captcha
{
    /// <summary>
    /// CAPTCHA settings (reCAPTCHA v2)
    /// </summary>
    public class CaptchaSettings : ISettings
    {
        /// <summary>
        /// Gets or sets whether CAPTCHA is enabled
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets whether CAPTCHA is shown on the login page
        /// </summary>
        public bool ShowOnLoginPage { get; set; }

        /// <summary>
        /// Gets or sets whether CAPTCHA is shown on the registration page
        /// </summary>
        public bool ShowOnRegistrationPage { get; set; }

        /// <summary>
        /// Gets or sets whether CAPTCHA is shown on the password recovery page
        /// </summary>
        public bool ShowOnPasswordRecoveryPage { get; set; }

        /// <summary>
        /// Gets or sets the site key
        /// </summary>
        public string SiteKey { get; set; }

        /// <summary>
        /// Gets or sets the secret key
        /// </summary>
        public string SecretKey { get; set; }

        /// <summary>
        /// Gets or sets the theme name
        /// </summary>
        public string ThemeName { get; set; }
    }
}
