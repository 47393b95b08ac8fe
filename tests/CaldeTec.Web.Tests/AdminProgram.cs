using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Linq;
using System.Net.Http;
using Xunit;

// The screens' tests share one running program and its database: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CaldeTec.Web.Tests
{
    /// <summary>
    /// The admin program as scripts/start-admin.sh runs it on http://127.0.0.1:8080/, started when it does not answer
    /// </summary>
    public class AdminProgram
    {
        public const string BaseUrl = "http://127.0.0.1:8080";
        public const string AdminEmail = "admin@caldetec.local";
        public const string AdminPassword = "Admin123!";

        private static readonly object _startLock = new object();

        public AdminProgram()
        {
            // one start for all test classes, which xunit runs side by side
            lock (_startLock)
            {
                if (Answers())
                    return;

                var root = Path.GetDirectoryName(typeof(AdminProgram).Assembly.Location);
                while (!File.Exists(Path.Combine(root, "scripts", "start-admin.sh")))
                    root = Path.GetDirectoryName(root);
                using (var start = Process.Start(new ProcessStartInfo("bash", "scripts/start-admin.sh") { WorkingDirectory = root, UseShellExecute = false }))
                {
                    start.WaitForExit();
                    Assert.Equal(0, start.ExitCode);
                }
            }
        }

        private static bool Answers()
        {
            using (var client = NewClient())
            {
                try
                {
                    return client.GetAsync("/User/Login").Result.StatusCode == HttpStatusCode.OK;
                }
                catch (AggregateException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// A client that does not follow redirects
        /// </summary>
        public static HttpClient NewClient()
        {
            var handler = new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false };
            return new HttpClient(handler) { BaseAddress = new Uri(BaseUrl), Timeout = TimeSpan.FromMinutes(5) };
        }

        /// <summary>
        /// Sends the cookies a response set on the client's later requests
        /// </summary>
        public static void KeepCookies(HttpClient client, HttpResponseMessage response)
        {
            IEnumerable<string> cookies;
            if (response.Headers.TryGetValues("Set-Cookie", out cookies))
                client.DefaultRequestHeaders.Add("Cookie", string.Join("; ", cookies.Select(c => c.Split(';')[0])));
        }

        /// <summary>
        /// Posts the login form
        /// </summary>
        public static HttpResponseMessage SignIn(HttpClient client, string email, string password)
        {
            return client.PostAsync("/User/Login", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "Email", email }, { "Password", password }, { "RememberMe", "false" }
            })).Result;
        }
    }
}
