// Stand-in for Petrol Ofisi's fuel purchase API, which can't be reached from here. Not the real
// service: a small HttpListener server for the admin program's PetrolOfisiService (004 PetrolOfisi),
// which posts JSON to <CompanyApi.ApiUrl>/GetFleets and <CompanyApi.ApiUrl>/FuelPurchaseInfoReport_v2.
// It checks the user name and password and answers from its data file (po.json, read on every
// request): the user's fleets, and the fleets' purchases filtered by fleet, plate, card and dates,
// one page at a time. Response codes: 0000 done; 0001 unknown user or wrong password; 0002 the
// fleet is not the user's; 0404 unknown method.
// Usage: dotnet PetrolOfisi.dll [data file, default po.json] [prefix, default http://127.0.0.1:8093/]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace CaldeTec.Stubs.PetrolOfisi
{
    /// <summary>
    /// Answers GetFleets and FuelPurchaseInfoReport_v2 from the accounts and purchases of po.json.
    /// </summary>
    public static class Program
    {
        #region Methods

        /// <summary>
        /// Starts the listener and answers requests one at a time until the process is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            string dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "po.json");
            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8093/";
            var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };
            var nodeOptions = new JsonNodeOptions { PropertyNameCaseInsensitive = true };

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("Petrol Ofisi stand-in listening on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    JsonNode request = JsonNode.Parse(context.Request.InputStream, nodeOptions);
                    JsonNode data = JsonNode.Parse(File.ReadAllText(dataPath), null, options);
                    string method = context.Request.Url.AbsolutePath.TrimEnd('/');
                    method = method.Substring(method.LastIndexOf('/') + 1);
                    Write(context, 200, Answer(method, request, data));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Request failed: " + ex.Message);
                    Write(context, 400, new JsonObject { ["message"] = "The request is not a JSON object: " + ex.Message });
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static JsonObject Answer(string method, JsonNode request, JsonNode data)
        {
            JsonNode info = request["AutomaticRequestInfo"];
            JsonNode account = data["accounts"].AsArray().FirstOrDefault(a => info != null
                && (string)a["userName"] == (string)info["UserName"] && (string)a["userPassword"] == (string)info["UserPassword"]);
            var answer = new JsonObject();
            string code = account == null ? "0001" : "0000";

            if (account != null && method == "GetFleets")
            {
                answer["fleetList"] = account["fleets"].DeepClone();
            }
            else if (account != null && method == "FuelPurchaseInfoReport_v2")
            {
                var fleets = account["fleets"].AsArray().Where(f => string.IsNullOrEmpty((string)request["FleetId"])
                    || (string)f["fleetId"] == (string)request["FleetId"]).ToDictionary(f => (string)f["fleetId"], f => (string)f["fleetName"]);
                string plate = (string)request["Plate"], cardNo = (string)request["CardNo"];
                DateTime start = Date(request["StartDate"]), end = Date(request["EndDate"]);
                var purchases = data["purchases"].AsArray().Where(p => fleets.ContainsKey((string)p["fleetId"])
                    && (string.IsNullOrEmpty(plate) || string.Equals((string)p["plate"], plate, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(cardNo) || (string)p["cardNo"] == cardNo)
                    && start <= Date(p["transactionDate"]) && Date(p["transactionDate"]) <= end)
                    .OrderBy(p => Date(p["transactionDate"])).ToList();

                JsonNode paging = request["AutomaticPagedRequestInfo"];
                int pageIndex = Math.Max(1, (int?)paging?["PageIndex"] ?? 1);
                int pageSize = Math.Max(1, (int?)paging?["PageSize"] ?? 100);
                var page = new JsonArray();
                foreach (JsonNode purchase in purchases.Skip((pageIndex - 1) * pageSize).Take(pageSize))
                {
                    var item = purchase.DeepClone().AsObject();
                    item["fleetName"] = fleets[(string)purchase["fleetId"]];
                    page.Add(item);
                }
                code = fleets.Count == 0 ? "0002" : code;
                answer["purchaseInfoList"] = page;
                answer["automaticPagedResponseInfo"] = new JsonObject { ["pageIndex"] = pageIndex, ["pageSize"] = pageSize, ["totalItemCount"] = purchases.Count };
            }
            else if (account != null)
            {
                code = "0404";
            }

            string[] messages = { "0000", "OK", "0001", "Invalid user name or password", "0002", "Unknown fleet", "0404", "Unknown method " + method };
            answer["automaticResponseInfo"] = new JsonObject
            {
                ["status"] = code == "0000" ? 1 : 0,
                ["responseCode"] = code,
                ["responseMessage"] = messages[Array.IndexOf(messages, code) + 1],
                ["transactionId"] = (string)info?["TransactionId"]
            };
            Console.WriteLine(method + " " + (string)info?["UserName"] + ": " + code);
            return answer;
        }

        /// <summary>
        /// A date as the caller sends it (ISO 8601, with or without offset), in local time.
        /// </summary>
        private static DateTime Date(JsonNode value)
        {
            return DateTime.Parse((string)value, CultureInfo.InvariantCulture);
        }

        private static void Write(HttpListenerContext context, int status, JsonObject body)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(body.ToJsonString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        #endregion
    }
}
