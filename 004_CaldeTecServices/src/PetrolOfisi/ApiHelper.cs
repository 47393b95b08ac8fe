using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace CaldeTec.Services.PetrolOfisi
{
    /// <summary>
    /// Posts JSON to a web API and reads the JSON answer
    /// </summary>
    public static class ApiHelper
    {
        /// <summary>
        /// Posts the JSON body to baseUrl + path and deserializes the answer
        /// </summary>
        /// <typeparam name="T">Type of the answer</typeparam>
        /// <param name="baseUrl">Base URL of the API</param>
        /// <param name="path">Path of the method, e.g. "/GetFleets"</param>
        /// <param name="json">Request body</param>
        /// <returns>The answer</returns>
        public static T PostAsJson<T>(string baseUrl, string path, string json)
        {
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                var response = client.UploadString(baseUrl.TrimEnd('/') + path, "POST", json);
                return JsonConvert.DeserializeObject<T>(response);
            }
        }
    }
}
