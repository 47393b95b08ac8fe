// Stand-in for the UETDS government SOAP service (UdhbUetdsEsyaWsService), which can't be reached
// from here. Not the real service: a small HttpListener server for TelneRen's proxies, SOAP 1.1
// document/literal, namespace http://uetds.unetws.udhb.gov.tr/, dispatching on the body element
// (not on SOAPAction). The operations themselves are in UetdsOperations.cs.
// Usage: dotnet Uetds.dll [config file, default uetds.conf] [prefix, default http://127.0.0.1:8091/]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace CaldeTec.Stubs.Uetds
{
    /// <summary>
    /// Reads the SOAP envelope of each request, hands its body element to UetdsOperations and
    /// writes the answer back as a response envelope or as a SOAP fault.
    /// </summary>
    public static class Program
    {
        #region Fields

        private static readonly XNamespace _soap = "http://schemas.xmlsoap.org/soap/envelope/";

        #endregion

        #region Methods

        /// <summary>
        /// Starts the listener and answers requests one at a time until the process is stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            string configPath = args.Length > 0 ? args[0] : "uetds.conf";
            string prefix = args.Length > 1 ? args[1] : "http://127.0.0.1:8091/";
            var operations = UetdsOperations.FromConfig(File.ReadAllLines(configPath));

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("UETDS stand-in listening on " + prefix);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, operations);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Request failed: " + ex);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static void Answer(HttpListenerContext context, UetdsOperations operations)
        {
            XElement operation;
            try
            {
                operation = XDocument.Load(context.Request.InputStream).Root
                    .Element(_soap + "Body").Elements().First();
            }
            catch (Exception)
            {
                Write(context, 500, Fault("Client", "The request is not a SOAP 1.1 envelope with a body element."));
                return;
            }

            try
            {
                XElement result = operations.Invoke(operation);
                Console.WriteLine(operation.Name.LocalName + ": " + result.ToString(SaveOptions.DisableFormatting));
                Write(context, 200, new XElement(UetdsOperations.Namespace + (operation.Name.LocalName + "Response"),
                    new XAttribute(XNamespace.Xmlns + "ns2", UetdsOperations.Namespace),
                    result));
            }
            catch (NotSupportedException ex)
            {
                Console.WriteLine(operation.Name.LocalName + ": fault " + ex.Message);
                Write(context, 500, Fault("Server", ex.Message));
            }
        }

        private static XElement Fault(string code, string message)
        {
            return new XElement(_soap + "Fault",
                new XElement("faultcode", "S:" + code),
                new XElement("faultstring", message));
        }

        private static void Write(HttpListenerContext context, int status, XElement body)
        {
            var envelope = new XElement(_soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "S", _soap),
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
