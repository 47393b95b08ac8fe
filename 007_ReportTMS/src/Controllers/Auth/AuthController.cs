/*
 * Handles cookie sign-in and sign-out, and also serves localized resource strings and sets the
 * culture cookie. The POST Login checks the credentials through AuthHelper and loads the user's
 * roles and profile. It then builds a claims principal and writes a 60-minute authentication
 * cookie before redirecting. Logout clears that cookie. Localization serializes a culture's
 * resource dictionary to JSON once and caches it per culture. ChangeLanguage stores the chosen
 * culture in the standard request-culture cookie.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using ReportTMS.Extensions;
using ReportTMS.Helpers;
using ReportTMS.Models;
using ReportTMS.Models.Auth;
using ReportTMS.Models.User;
using ReportTMS.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace ReportTMS.Controllers.Auth
{
    public class AuthController : BaseController
    {        
        /// <summary>
        /// Holds the serialized resource JSON, keyed by LanguageKey plus culture; for example
        /// "tr-TR" gives "ReportTMS.LanguageKey_tr-TR".
        /// </summary>
        private readonly IMemoryCache _cache;        

        public AuthController(IGlobalService globalService,IMemoryCache cache) : base(globalService)
        {
            _cache = cache;
        }        

        public IActionResult Login()
        {
            return View();
        }

        [HttpPost]
        public async Task<IActionResult> Login([FromForm] string UserMail, [FromForm] string UserPassword, [FromForm] string ReturnPath)
        {
            try
            {
                LoginModel user = AuthHelper.ValidateUser(UserMail, UserPassword);
                // A null result means the credentials did not match, so the login view is rendered
                // again with the localized "web.report.wrong.user" text instead of redirecting.
                if (user == null)
                {
                    return View(new { Error = _globalService.GetResourceByResourceKey("web.report.wrong.user") });
                }
                List<RoleModel> roles = AuthHelper.GetUserRoles(user.Id);
                UserModel userModel = AuthHelper.GetUserInformations(user.Id);
                // The numeric user id, as a string, also becomes the value of the "token" claim.
                await this.logUserIn(user.Id.ToString(), user.Id, user.Email, roles, userModel);
                // IsLocalUrl rejects absolute URLs to other hosts, so only paths on this site are
                // followed; an empty or foreign path falls back to "/".
                if (!string.IsNullOrEmpty(ReturnPath) && Url.IsLocalUrl(ReturnPath))
                {
                    return Redirect(ReturnPath);
                }
                return Redirect("/");                
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                return Redirect("/");
            }
        }

        public async Task<IActionResult> Logout()
        {
            try
            {
                await this.logUserOut();
                return Redirect("/Auth/Login");
            }
            catch (Exception e)
            {
                return Redirect("/");
            }

        }

        /// <summary>
        /// Awaited by Login, so the redirect is returned after the cookie is written, and an
        /// exception reaches the caller's try block.
        /// </summary>
        private async Task logUserIn(string token, int userId, string email, List<RoleModel> roles, UserModel userModel)
        {
            // Each claim carries an XML Schema type URI, with NameIdentifier marked as integer and
            // the others as string; Name and Surname come from the profile, not from the login
            // result.
            var claims = new List<Claim>{
                    new Claim("token",token,"http://www.w3.org/2001/XMLSchema#string"),
                    new Claim(ClaimTypes.NameIdentifier, userId.ToString(),"http://www.w3.org/2001/XMLSchema#integer"),
                    new Claim(ClaimTypes.Email, email,"http://www.w3.org/2001/XMLSchema#string"),
                    new Claim(ClaimTypes.Name, userModel.FirstName,"http://www.w3.org/2001/XMLSchema#string"),
                    new Claim(ClaimTypes.Surname, userModel.LastName,"http://www.w3.org/2001/XMLSchema#string"),
                };

            foreach (RoleModel role in roles)
            {
                // Adds one Role claim per role, so User.IsInRole and role-based Authorize checks
                // can match any of them.
                claims.Add(new Claim(ClaimTypes.Role, role.Name));
            }
            // A non-empty authentication type such as "Passport" makes the identity report
            // IsAuthenticated as true.
            var userIdentity = new ClaimsIdentity(claims, "Passport");
            var userPrincipal = new ClaimsPrincipal(userIdentity);
            // IsPersistent false makes it a session cookie. AllowRefresh false stops sliding
            // expiration from extending the fixed 60 minutes.
            await HttpContext.SignInAsync(
                "Cookies",
                userPrincipal,
                new AuthenticationProperties
                {
                    ExpiresUtc = DateTime.UtcNow.AddMinutes(60),
                    IsPersistent = false,
                    AllowRefresh = false
                });
        }
        /// <summary>
        /// Awaited like the sign-in method, so Logout redirects after the cookie is cleared.
        /// </summary>
        private async Task logUserOut()
        {
            // Uses the same "Cookies" scheme name as the sign-in, so the cookie written there is
            // the one removed.
            await HttpContext.SignOutAsync(
                "Cookies");
        }
        public IActionResult AccessDenied()
        {
            return View();
        }

        public IActionResult PermissionDenied()
        {
            return View();
        }
        [AllowAnonymous]
        [Route("localization.js")]
        public ActionResult Localization(string culture)
        {
            var cacheEntry = AllMemoryCacheKeys.LanguageKey + "_" + culture;
            // On a miss, the culture is matched against the known languages by lowercasing both
            // sides, so "TR-tr" resolves to the stored "tr-TR" before the resources are loaded.
            if (_cache.Get(cacheEntry) == null)
            {
                string CultureName = _globalService.GetLanguages().FirstOrDefault(a => a.LanguageCulture.ToLower() == culture.ToLower()).LanguageCulture;
                var resourceDictionary = _globalService.GetResourcesByCulture(CultureName);
                object result = JsonConvert.SerializeObject(resourceDictionary);
                // The JSON string itself is cached, so cache hits skip loading and serializing the
                // resources again.
                _cache.Set(cacheEntry, result, MemoryCacheExtension.GetMemoryCacheEntryOptions());
                return View(result);
            }
            return View(_cache.Get(cacheEntry));
        }
        [AllowAnonymous]
        [HttpPost]
        public IActionResult ChangeLanguage(string culture, string returnUrl)
        {
            // MakeCookieValue yields a value such as "c=tr-TR|uic=tr-TR", which
            // CookieRequestCultureProvider reads on later requests for seven days.
            Response.Cookies.Append(
               CookieRequestCultureProvider.DefaultCookieName,
               CookieRequestCultureProvider.MakeCookieValue(new RequestCulture(culture)),
               new CookieOptions { Expires = DateTimeOffset.UtcNow.AddDays(7) }
           );
            // LocalRedirect throws instead of redirecting when returnUrl is not a local URL.
            return LocalRedirect(returnUrl);
        }

    }
}
