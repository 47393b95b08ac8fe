// Stand-in for the GeoNames web service, which can't be reached from here. Not the real service:
// a small HttpListener server for the admin program's GeoNamesService (004 Directory), answering
// the two methods ImportController reaches through it: searchJSON (places of a country, by feature
// class and codes) and childrenJSON (the places whose parent is the given geonameId). It checks the
// username and answers from its data file (geonames.json, read on every request), with each name
// in the language asked for when the data holds one. An unknown username or method gets a GeoNames
// status answer instead of a list.
// Usage: dotnet GeoNames.dll [data file, default geonames.json] [prefix, default http://127.0.0.1:8094/]
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace CaldeTec.Stubs.GeoNames
{
    /// <summary>
    /// Answers searchJSON and childrenJSON from the users and places of geonames.json.
    /// </summary>
    public static class Program
    {
        #region Methods

        /// <summary>
        /// Starts the listener and answers requests one at a time until the process is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            string dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "geonames.json");
            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8094/";
            var options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip };

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("GeoNames stand-in listening on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    JsonNode data = JsonNode.Parse(File.ReadAllText(dataPath), null, options);
                    string method = context.Request.Url.AbsolutePath.TrimEnd('/');
                    JsonObject answer = Answer(method.Substring(method.LastIndexOf('/') + 1), context.Request.QueryString, data);
                    Console.WriteLine(context.Request.Url.PathAndQuery + ": " + ((string)answer["status"]?["message"] ?? answer["totalResultsCount"] + " places"));
                    Write(context, 200, answer);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Request failed: " + ex.Message);
                    Write(context, 500, Status(ex.Message, 12));
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static JsonObject Answer(string method, NameValueCollection query, JsonNode data)
        {
            if (!data["users"].AsArray().Any(u => (string)u == query["username"]))
                return Status("user account not enabled to use the free webservice.", 10);

            var places = data["places"].AsArray().AsEnumerable();
            if (method == "searchJSON")
            {
                string[] codes = query.GetValues("featureCode") ?? new string[0];
                places = places.Where(p => string.IsNullOrEmpty(query["country"]) || string.Equals((string)p["countryCode"], query["country"], StringComparison.OrdinalIgnoreCase))
                    .Where(p => string.IsNullOrEmpty(query["featureClass"]) || (string)p["fcl"] == query["featureClass"])
                    .Where(p => codes.Length == 0 || codes.Contains((string)p["fcode"]));
            }
            else if (method == "childrenJSON")
            {
                if (!int.TryParse(query["geonameId"], out int parentId) || !places.Any(p => (int)p["geonameId"] == parentId))
                    return Status("geonameId not found", 15);
                places = places.Where(p => (int?)p["parentId"] == parentId);
            }
            else
            {
                return Status("no such method " + method, 13);
            }

            var list = new JsonArray();
            foreach (JsonNode place in places)
            {
                list.Add(new JsonObject
                {
                    ["geonameId"] = (int)place["geonameId"],
                    ["name"] = (string)place["names"]?[query["lang"] ?? ""] ?? (string)place["name"],
                    ["countryCode"] = (string)place["countryCode"],
                    ["fcode"] = (string)place["fcode"]
                });
            }
            return new JsonObject { ["totalResultsCount"] = list.Count, ["geonames"] = list };
        }

        private static JsonObject Status(string message, int value)
        {
            return new JsonObject { ["status"] = new JsonObject { ["message"] = message, ["value"] = value } };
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
