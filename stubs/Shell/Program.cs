// Stand-in for Shell's customer-sales SOAP service (GetCustomerSalesTransaction), which can't be
// reached from here. Not the real service: a small HttpListener server for the admin program's
// CustomerSalesTransactionService (004 Shell), SOAP 1.1, namespace https://tts.turkiyeshell.com,
// answering on any path. It checks the customer's credentials and returns the sales of its data
// file (shell.json, read on every request) for the customer, the plate and the report dates asked.
// Usage: dotnet Shell.dll [data file, default shell.json] [prefix, default http://127.0.0.1:8092/]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace CaldeTec.Stubs.Shell
{
    /// <summary>
    /// Answers GetCustomerSalesTransaction from the customers and sales of shell.json.
    /// </summary>
    public static class Program
    {
        #region Fields

        private static readonly XNamespace _soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace _tts = "https://tts.turkiyeshell.com";

        #endregion

        #region Methods

        /// <summary>
        /// Starts the listener and answers requests one at a time until the process is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            string dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "shell.json");
            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8092/";

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Shell customer-sales stand-in listening on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    XElement operation = XDocument.Load(context.Request.InputStream).Root
                        .Element(_soap + "Body").Elements().First();
                    if (operation.Name != _tts + "GetCustomerSalesTransaction")
                        Write(context, 500, new XElement(_soap + "Fault", new XElement("faultcode", "soap:Client"),
                            new XElement("faultstring", "Unknown operation " + operation.Name)));
                    else
                        Write(context, 200, GetCustomerSalesTransaction(operation, JsonNode.Parse(File.ReadAllText(dataPath), null,
                            new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip })));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Request failed: " + ex.Message);
                    Write(context, 500, new XElement(_soap + "Fault", new XElement("faultcode", "soap:Client"),
                        new XElement("faultstring", ex.Message)));
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        /// <summary>
        /// The customer's sales whose plate (both sides padded to 8 characters with '0', as the
        /// caller pads it) and date (report_start_dt to report_end_dt, both inclusive) match;
        /// Success false when cust_code, user_id and password name no customer.
        /// </summary>
        private static XElement GetCustomerSalesTransaction(XElement request, JsonNode data)
        {
            string Field(string name) => ((string)request.Element(_tts + name))?.Trim();
            string customerCode = Field("cust_code");
            bool known = data["customers"].AsArray().Any(c => (string)c["customerCode"] == customerCode
                && (string)c["userId"] == Field("user_id") && (string)c["password"] == Field("password"));

            var sales = known ? data["sales"].AsArray().Where(s => (string)s["CUSTOMER_CODE"] == customerCode) : Enumerable.Empty<JsonNode>();
            string plate = Field("plate_code");
            if (!string.IsNullOrEmpty(plate))
                sales = sales.Where(s => string.Equals(((string)s["PLATE_CD"]).PadLeft(8, '0'), plate.PadLeft(8, '0'), StringComparison.OrdinalIgnoreCase));
            if (!string.IsNullOrEmpty(Field("report_start_dt")) && !string.IsNullOrEmpty(Field("report_end_dt")))
            {
                DateTime start = DateTime.Parse(Field("report_start_dt"), CultureInfo.InvariantCulture);
                DateTime end = DateTime.Parse(Field("report_end_dt"), CultureInfo.InvariantCulture);
                sales = sales.Where(s => DateTime.Parse((string)s["TRANSACTION_DATE"], CultureInfo.InvariantCulture) is var date
                    && start <= date && date <= end);
            }
            var list = sales.ToList();
            Console.WriteLine("GetCustomerSalesTransaction " + customerCode + " " + plate + ": " + (known ? list.Count + " sales" : "refused"));

            return new XElement(_tts + "GetCustomerSalesTransactionResponse",
                new XElement(_tts + "GetCustomerSalesTransactionResult",
                    new XElement(_tts + "PROCESSRESULT",
                        new XElement(_tts + "Success", known ? "true" : "false"),
                        new XElement(_tts + "Message", known ? "OK" : "Invalid customer code, user or password")),
                    new XElement(_tts + "COUNTOFSALESTRANSACTIONLIST", list.Count),
                    new XElement(_tts + "LISTOFSALESTRANSACTION", list.Select(s => new XElement(_tts + "SALESTRANSACTIONINFO",
                        s.AsObject().Select(field => new XElement(_tts + field.Key, field.Value?.ToString())))))));
        }

        private static void Write(HttpListenerContext context, int status, XElement body)
        {
            var envelope = new XElement(_soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", _soap),
                new XElement(_soap + "Body", body));
            byte[] bytes = new UTF8Encoding(false).GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        #endregion
    }
}
