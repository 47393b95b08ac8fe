/*
 * Drives the admin program's sign-in over HTTP, using a fresh client for each test. A good login
 * redirects to the root, and once its cookies are kept, the home page shows the menu links. A
 * wrong password renders the login form again with its error. An anonymous request for a system
 * page redirects to the login, carrying that page as the return URL.
 */
using System.Net;
using Xunit;

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// Signing in to the admin program over HTTP
    /// </summary>
    public class SignInTests : IClassFixture<AdminProgram>
    {
        [Fact]
        public void AdministratorSignsInAndTheHomePageShowsTheMenu()
        {
            using (var client = AdminProgram.NewClient())
            {
                var login = AdminProgram.SignIn(client, AdminProgram.AdminEmail, AdminProgram.AdminPassword);
                Assert.Equal(HttpStatusCode.Found, login.StatusCode);
                // The redirect must point exactly at the root, compared as the raw Location text.
                Assert.Equal("/", login.Headers.Location.OriginalString);
                AdminProgram.KeepCookies(client, login);

                var home = client.GetAsync("/").Result;
                var html = home.Content.ReadAsStringAsync().Result;
                Assert.Equal(HttpStatusCode.OK, home.StatusCode);
                Assert.Contains("id=\"menu\"", html);
                Assert.Contains("href=\"/Country/List\"", html);
                Assert.Contains("href=\"/UserManagement/List\"", html);
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheLoginFormsMessage()
        {
            using (var client = AdminProgram.NewClient())
            {
                var login = AdminProgram.SignIn(client, AdminProgram.AdminEmail, "not-the-password");
                var html = login.Content.ReadAsStringAsync().Result;
                // A refused login answers 200 with the form again, not a redirect.
                Assert.Equal(HttpStatusCode.OK, login.StatusCode);
                Assert.Contains("id=\"login-form\"", html);
                Assert.Contains("Giriş başarısız: e-posta veya şifre hatalı.", html);
            }
        }

        [Fact]
        public void SystemPageWithoutSignInGoesToTheLogin()
        {
            using (var client = AdminProgram.NewClient())
            {
                var page = client.GetAsync("/Country/List").Result;
                Assert.Equal(HttpStatusCode.Found, page.StatusCode);
                // StartsWith allows anything after the encoded return URL, where %2F is the
                // encoded slash.
                Assert.StartsWith("/User/Login?returnUrl=%2FCountry%2FList", page.Headers.Location.OriginalString);
            }
        }
    }
}
