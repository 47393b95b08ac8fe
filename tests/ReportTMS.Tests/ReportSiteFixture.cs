using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace ReportTMS.Tests
{
    /// <summary>
    /// Makes the database caldetec_test_report with the schema and routines of the admin program's
    /// database caldetec (made by scripts/start-admin.sh on its first start), the admin program's
    /// seed rows of the store, languages, roles, administrator and settings, and the tests' rows;
    /// then starts the site on it with scripts/start-report.sh (which applies ReportTMS's own SQL),
    /// on port 5081 so that a running site on 5080 is left alone.
    /// </summary>
    public class ReportSiteFixture : IDisposable
    {
        public const string Database = "caldetec_test_report";
        public const string Port = "5081";
        public static readonly Uri BaseAddress = new Uri("http://127.0.0.1:" + Port);

        public string Root { get; }

        public ReportSiteFixture()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "scripts", "start-report.sh")))
                dir = dir.Parent;
            Root = dir.FullName;

            Run("scripts/db-start.sh", "");
            Run(new ProcessStartInfo("bash", "scripts/start-admin.sh") { WorkingDirectory = Root });
            Sql($"DROP DATABASE IF EXISTS {Database}; CREATE DATABASE {Database} CHARACTER SET utf8mb4;", null);
            Run("-c", $"\"mariadb-dump -h127.0.0.1 -ucaldetec -pcaldetec --no-data --routines --single-transaction caldetec | mariadb -h127.0.0.1 -ucaldetec -pcaldetec {Database}\"");
            foreach (var seed in new[] { "01_Store_Languages_Currencies", "02_Roles_Permissions", "03_Administrator", "04_Settings" })
                Sql(Regex.Replace(File.ReadAllText(Path.Combine(Root, "003_CaldeTecData", "Sql", "Seed", seed + ".sql")), @"^\s*GO\s*$", ";", RegexOptions.Multiline | RegexOptions.IgnoreCase));
            Sql(File.ReadAllText(Path.Combine(Root, "tests/ReportTMS.Tests/Sql/Seed.sql")));

            var start = new ProcessStartInfo("bash", "scripts/start-report.sh") { WorkingDirectory = Root, RedirectStandardOutput = true };
            start.Environment["REPORT_DB"] = Database;
            start.Environment["REPORT_PORT"] = Port;
            var output = Run(start);
            Assert.Contains("ReportTMS on", output);
            Assert.DoesNotContain("not applied", output);
        }

        /// <summary>
        /// A client with its own cookies that does not follow redirects.
        /// </summary>
        public HttpClient Client()
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = BaseAddress };
        }

        /// <summary>
        /// Runs SQL on the test database and returns what it prints, without column names.
        /// </summary>
        public string Sql(string sql, string database = Database)
        {
            var start = new ProcessStartInfo("mariadb", $"-h127.0.0.1 -ucaldetec -pcaldetec -N {database}") { WorkingDirectory = Root, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (var process = Process.Start(start))
            {
                process.StandardInput.Write(sql);
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output.Trim();
            }
        }

        private string Run(string script, string arguments)
        {
            return Run(new ProcessStartInfo("bash", script + " " + arguments) { WorkingDirectory = Root, RedirectStandardOutput = true });
        }

        private static string Run(ProcessStartInfo start)
        {
            using (var process = Process.Start(start))
            {
                var output = start.RedirectStandardOutput ? process.StandardOutput.ReadToEnd() : "";
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, start.Arguments + ": " + output);
                return output;
            }
        }

        public void Dispose()
        {
            var pidFile = $"/tmp/reporttms-{Port}.pid";
            if (File.Exists(pidFile) && int.TryParse(File.ReadAllText(pidFile).Trim(), out var pid))
            {
                try { Process.GetProcessById(pid).Kill(); } catch (ArgumentException) { }
                File.Delete(pidFile);
            }
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<ReportSiteFixture>
    {
    }
}
