/*
 * Runs before the action and hands it a boolean captchaValid argument. The value is true only when
 * CAPTCHA is enabled, an answer was posted and the reCAPTCHA verification service accepted it.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Web.Mvc;
using CaldeTec.Core.Infrastructure;

namespace CaldeTec.Web.Framework.Security.Captcha
{
    /// <summary>
    /// Sets the action parameter "captchaValid" from the reCAPTCHA v2 answer posted with the form
    /// </summary>
    public class Captcha2ValidatorAttribute : ActionFilterAttribute
    {
        #region Fields

        private const string ResponseField = "g-recaptcha-response";
        private const string VerifyUrl = "https://www.google.com/recaptcha/api/siteverify";

        #endregion

        #region Methods

        /// <summary>
        /// Verifies the answer with the CAPTCHA service when CAPTCHA is enabled
        /// </summary>
        /// <param name="filterContext">Filter context</param>
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            var valid = false;
            var captchaSettings = EngineContext.Current.Resolve<CaptchaSettings>();
            var answer = filterContext.HttpContext.Request.Form[ResponseField];
            // With CAPTCHA disabled or no answer posted, no request is made and valid stays false.
            if (captchaSettings.Enabled && !string.IsNullOrEmpty(answer))
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        // Posts the shared secret, the user's answer and the client address as
                        // form fields, and waits for the reply.
                        var reply = client.UploadValues(VerifyUrl, new NameValueCollection
                        {
                            { "secret", captchaSettings.SecretKey },
                            { "response", answer },
                            { "remoteip", filterContext.HttpContext.Request.UserHostAddress }
                        });
                        // Spaces are removed before the substring test, so both "success": true
                        // and "success":true count as accepted.
                        valid = Encoding.UTF8.GetString(reply).Replace(" ", string.Empty).Contains("\"success\":true");
                    }
                }
                catch (WebException)
                {
                    // An unreachable or failed verification call counts as invalid instead of
                    // failing the request.
                    valid = false;
                }
            }
            // The action receives this value only through a parameter named captchaValid.
            filterContext.ActionParameters["captchaValid"] = valid;
        }

        #endregion
    }
}
