/*
 * Declares a builder for a SOAP request over HTTP on sales transactions. The setup methods and
 * Send return the concrete service so calls can be chained, and GetResponse yields the typed
 * response.
 */
using CaldeTec.Core.Domain.Shell;

namespace CaldeTec.Services.Shell
{
    /// <summary>
    /// ICustomerSalesTransactionService service interface
    /// </summary>
    public interface ICustomerSalesTransactionService
    {
        CustomerSalesTransactionService CreateHttpRequest(string url, string httpMethod);

        CustomerSalesTransactionService CreateHttpRequest(string url);

        CustomerSalesTransactionService CreateSoapEnvelope(ShellSalesTransactionQueryData queryData);

        CustomerSalesTransactionService Send();

        ShellSalesTransactionResponse GetResponse();
    }
}
