// Stand-in for the daily exchange-rates list the admin program's ExchangeRateProvider (004 Directory)
// downloads from the URL of the setting "exchangerateprovider.url", which can't be reached from
// here. Not the real service: a small HttpListener server that answers a GET on any path with the
// list of the latest day of its data file (rates.json, read on every request) that is not after
// today, as XML: Tarih_Date root, Currency elements with attribute CurrencyCode and elements Unit
// and ForexBuying (Turkish lira per Unit of the currency), the fields the provider reads.
// Usage: dotnet ExchangeRates.dll [data file, default rates.json] [prefix, default http://127.0.0.1:8095/]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace CaldeTec.Stubs.ExchangeRates
{
    /// <summary>
    /// Answers each GET with the latest rates list of rates.json that is not dated after today.
    /// </summary>
    public static class Program
    {
        #region Methods

        /// <summary>
        /// Starts the listener and answers requests one at a time until the process is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            string dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "rates.json");
            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8095/";
            var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Exchange-rates stand-in listening on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    var days = JsonNode.Parse(File.ReadAllText(dataPath), null, options)["days"].AsArray()
                        .Select(d => new { Date = DateTime.ParseExact((string)d["date"], "yyyy-MM-dd", CultureInfo.InvariantCulture), Day = d })
                        .Where(d => d.Date <= DateTime.Today).OrderBy(d => d.Date).ToList();
                    if (days.Count == 0)
                    {
                        Write(context, 404, "text/plain", "No rates list on or before " + DateTime.Today.ToString("yyyy-MM-dd"));
                        continue;
                    }

                    var latest = days.Last();
                    var list = new XElement("Tarih_Date",
                        new XAttribute("Tarih", latest.Date.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)),
                        new XAttribute("Date", latest.Date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)),
                        latest.Day["currencies"].AsArray().Select(c => new XElement("Currency",
                            new XAttribute("CurrencyCode", (string)c["code"]),
                            new XElement("Unit", (int)c["unit"]),
                            new XElement("ForexBuying", ((decimal)c["forexBuying"]).ToString(CultureInfo.InvariantCulture)))));
                    Console.WriteLine(context.Request.Url.AbsolutePath + ": list of " + latest.Date.ToString("yyyy-MM-dd"));
                    Write(context, 200, "text/xml; charset=utf-8",
                        new XDeclaration("1.0", "UTF-8", null) + Environment.NewLine + list.ToString(SaveOptions.DisableFormatting));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Request failed: " + ex.Message);
                    Write(context, 500, "text/plain", ex.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static void Write(HttpListenerContext context, int status, string contentType, string body)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        #endregion
    }
}
