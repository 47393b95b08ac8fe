/*
 * Sends a customer sales-transaction query to a remote SOAP endpoint and turns the XML reply into
 * a response object holding a count and a list of transactions. The calls are meant to be chained
 * in this order: CreateHttpRequest stores the web request, CreateSoapEnvelope builds the request
 * XML from the query data, Send posts it and keeps the raw reply text, and GetResponse parses that
 * text. The three instance fields carry state between these steps, so an instance serves one
 * request at a time and each later call overwrites the earlier state.
 */
using CaldeTec.Core.Domain.Shell;
using CaldeTec.Core.Utilities.HttpRequest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace CaldeTec.Services.Shell
{
    public class CustomerSalesTransactionService : ICustomerSalesTransactionService
    {
        /// <summary>
        /// Empty SOAP 1.1 envelope that GetShellSoapEnvelope loads on each call; it declares the
        /// soapenv prefix used to find the Body and the tts prefix used by the request elements,
        /// and the Body stays empty until the transaction element is appended.
        /// </summary>
        private static string _soapEnvelopeWrapper = "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:tts=\"https://tts.turkiyeshell.com\"><soapenv:Header/><soapenv:Body></soapenv:Body></soapenv:Envelope>";

        /// <summary>
        /// Set by either CreateHttpRequest overload and used by Send, which returns null while it
        /// is unset.
        /// </summary>
        private HttpWebRequest _httpWebRequest;
        /// <summary>
        /// Request document from CreateSoapEnvelope; Send writes it to the request stream.
        /// </summary>
        private XmlDocument _requestXml;
        /// <summary>
        /// Raw reply text stored by Send and parsed by GetResponse; GetResponse does no check of
        /// its own, so it must come after a completed Send.
        /// </summary>
        private string _soapResponse;

        #region Actions

        /// <summary>
        /// This method creates Http post request for retrieving customer sales transactions from Shell.
        /// </summary>
        public CustomerSalesTransactionService CreateHttpRequest(string url, string httpMethod)
        {
            // Replaces any earlier request; WebRequest.Create yields an HttpWebRequest for http
            // and https URLs, and the cast throws for other schemes.
            _httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            _httpWebRequest.Method = httpMethod;

            return this;
        }

        /// <summary>
        /// This method creates Http post request for retrieving customer sales transactions from Shell.
        /// </summary>
        public CustomerSalesTransactionService CreateHttpRequest(string url)
        {
            // Leaves Method at the HttpWebRequest default, unlike the two-argument overload.
            _httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            return this;
        }

        public CustomerSalesTransactionService CreateSoapEnvelope(ShellSalesTransactionQueryData queryData)
        {
            // Builds a new document on each call, replacing any envelope from an earlier call.
            _requestXml = GetShellSoapEnvelope(queryData);
            return this;
        }

        public CustomerSalesTransactionService Send()
        {
            // Returns null rather than this when either earlier step was skipped, so the caller
            // must check the result before chaining further.
            if (_httpWebRequest == null || _requestXml == null) return null;

            // Headers are set before the request stream is opened because HttpWebRequest rejects
            // header changes once writing has started.
            _httpWebRequest.ContentType = HttpMediaTypes.TextXmlUTF8;
            _httpWebRequest.Accept = HttpMediaTypes.TextXml;

            // Disposing the stream completes the body before GetResponse sends the request.
            using (Stream requestStream = _httpWebRequest.GetRequestStream())
            {
                _requestXml.Save(requestStream);
            }

            #region GetSoapResponse
            String _responseStr;
            _responseStr = string.Empty;
            // GetResponse throws WebException for connection failures and non-success HTTP status
            // codes, so no reply text is stored in those cases.
            using (WebResponse response = _httpWebRequest.GetResponse())
            {
                using (StreamReader rd = new StreamReader(response.GetResponseStream()))
                {
                    _responseStr = rd.ReadToEnd();
                }
            }

            _soapResponse = _responseStr;      
            #endregion

            return this;
        }

        public ShellSalesTransactionResponse GetResponse()
        {
            var response = new ShellSalesTransactionResponse();
            response.ListOfSalesTransaction = new List<ShellSalesTransactionInfo>();

            // Extract sales transaction xml info
            var salesTransactionsXml = XDocument.Load(new StringReader(_soapResponse))
                .Descendants(XNamespace.Get(CustomerSalesTransactionNodeAttributes.XMLNS) + CustomerSalesTransactionNodeNames.GetCustomerSalesTransactionResult).First();

            // Json.NET puts the converted element under its own name as the single top-level key
            // and turns child elements into properties; First above throws
            // InvalidOperationException when the reply has no result element in that namespace.
            JObject salesTransactions = JObject.Parse(JsonConvert.SerializeXNode(salesTransactionsXml));

            // Get root node
            JToken transactionsList = salesTransactions[CustomerSalesTransactionNodeNames.GetCustomerSalesTransactionResult];

            // Convert and put to List
            var jsonResponseObject = transactionsList["PROCESSRESULT"].SelectToken("Success");
            // Values converted from XML text are strings, so only the exact text false ends
            // parsing early, returning the response with its empty list; a missing PROCESSRESULT
            // or Success node throws NullReferenceException here.
            if (jsonResponseObject.ToString() == "false")
                return response;

            // The explicit conversion parses the string value, so text 3 becomes 3; a count of
            // zero or less skips the list and leaves CountOfSalesTransaction as the new object set
            // it.
            var count = (int)transactionsList["COUNTOFSALESTRANSACTIONLIST"];
            if (count > 0)
            {
                response.CountOfSalesTransaction = count;

                // The path starts from the outer object, at the result element's key, and runs
                // down to the repeated SALESTRANSACTIONINFO elements.
                var salesHistoryPortion = salesTransactions.SelectToken("GetCustomerSalesTransactionResult.LISTOFSALESTRANSACTION.SALESTRANSACTIONINFO");

                // Json.NET turns one repeated element into an object and two or more into an
                // array, so the reported count chooses the ToObject target: count 3 reads an array
                // of 3 objects, count 1 reads a lone object; the count must agree with the actual
                // element count for the conversion to succeed.
                if (count == 1)
                {
                    // Convert to object and insert a single salestransactionportion into list
                    var transaction = salesHistoryPortion.ToObject<ShellSalesTransactionInfo>();
                    response.ListOfSalesTransaction.Add(transaction);
                }
                else
                {
                    // Convert to an array of objects and add them to the list
                    var transactions = salesHistoryPortion.ToObject<ShellSalesTransactionInfo[]>();
                    response.ListOfSalesTransaction.AddRange(transactions);
                }
            }

            return response;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Builds the request from a fresh copy of the wrapper: one transaction element holding
        /// customer code, user id, password and branch code in that order, then the optional date
        /// range and plate code.
        /// </summary>
        private XmlDocument GetShellSoapEnvelope(ShellSalesTransactionQueryData queryData)
        {
            XmlDocument soapEnvelopeXml = new XmlDocument();
            soapEnvelopeXml.LoadXml(_soapEnvelopeWrapper);

            // Creating each element with the tts prefix and namespace makes it serialize as
            // tts:name under the wrapper's existing declaration, so no extra xmlns attribute is
            // needed.
            var transactionNode = soapEnvelopeXml.CreateElement(CustomerSalesTransactionNodeNames.Prefix, CustomerSalesTransactionNodeNames.GetCustomerSalesTransaction,
                                                                CustomerSalesTransactionNodeAttributes.XMLNS);

            var customerCodeNode = soapEnvelopeXml.CreateElement(CustomerSalesTransactionNodeNames.Prefix, CustomerSalesTransactionNodeNames.CUSTCODE,
                                                                CustomerSalesTransactionNodeAttributes.XMLNS);
            // InnerText escapes markup characters, so each value is sent as plain text content.
            customerCodeNode.InnerText = queryData.CustomerCode;
            transactionNode.AppendChild(customerCodeNode);

            var userId = soapEnvelopeXml.CreateElement(CustomerSalesTransactionNodeNames.Prefix, CustomerSalesTransactionNodeNames.USERID,
                                                        CustomerSalesTransactionNodeAttributes.XMLNS);
            userId.InnerText = queryData.UserId;
            transactionNode.AppendChild(userId);

            var passwordNode = soapEnvelopeXml.CreateElement(CustomerSalesTransactionNodeNames.Prefix, CustomerSalesTransactionNodeNames.PASSWORD,
                                                            CustomerSalesTransactionNodeAttributes.XMLNS);
            passwordNode.InnerText = queryData.Password;
            transactionNode.AppendChild(passwordNode);

            var branchNode = soapEnvelopeXml.CreateElement(CustomerSalesTransactionNodeNames.Prefix, CustomerSalesTransactionNodeNames.BRANCHCODE,
                                                        CustomerSalesTransactionNodeAttributes.XMLNS);
            branchNode.InnerText = queryData.BranchCode;
            transactionNode.AppendChild(branchNode);

            // Both dates must be present or neither is sent; the s format writes the sortable
            // pattern yyyy-MM-ddTHH:mm:ss with no time zone, in the same form for any culture.
            if (queryData.StartDate.HasValue && queryData.EndDate.HasValue)
            {
                var startDateNode = soapEnvelopeXml.CreateElement(CustomerSalesTransactionNodeNames.Prefix, CustomerSalesTransactionNodeNames.REPORTSTARTDATE,
                                                                    CustomerSalesTransactionNodeAttributes.XMLNS);
                startDateNode.InnerText = queryData.StartDate.Value.ToString("s");
                transactionNode.AppendChild(startDateNode);

                var endDateNode = soapEnvelopeXml.CreateElement(CustomerSalesTransactionNodeNames.Prefix, CustomerSalesTransactionNodeNames.REPORTENDDATE,
                                                                    CustomerSalesTransactionNodeAttributes.XMLNS);
                endDateNode.InnerText = queryData.EndDate.Value.ToString("s");
                transactionNode.AppendChild(endDateNode);
            }


            // Null, empty or whitespace-only plate codes are left out rather than sent as an empty
            // element.
            if (!string.IsNullOrWhiteSpace(queryData.PlateCode))
            {
                var plateCodeNode = soapEnvelopeXml.CreateElement(CustomerSalesTransactionNodeNames.Prefix, CustomerSalesTransactionNodeNames.PLATE,
                                                                CustomerSalesTransactionNodeAttributes.XMLNS);
                plateCodeNode.InnerText = queryData.PlateCode;
                transactionNode.AppendChild(plateCodeNode);
            }

            // Body is found by its qualified name from the wrapper, so the wrapper's soapenv
            // prefix must stay as it is.
            soapEnvelopeXml.GetElementsByTagName("soapenv:Body")[0].AppendChild(transactionNode);

            return soapEnvelopeXml;
        }

        #endregion
    }


}
