using CaldeTec.Core.Domain.TransportOrders;
using System.Collections.Generic;
using System.IO;

namespace CaldeTec.Services.Common
{
    /// <summary>
    /// PDF service
    /// </summary>
    public interface IPdfService
    {
        /// <summary>
        /// Print transport order to PDF
        /// </summary>
        /// <param name="transportOrder">Transport order</param>
        /// <param name="languageId">Language identifier</param>
        /// <returns>A path of generated file</returns>
        string PrintTransportOrderToPdf(TransportOrder transportOrder, int languageId);

        /// <summary>
        /// Print transport orders to PDF
        /// </summary>
        /// <param name="stream">Stream</param>
        /// <param name="transportOrders">Transport order</param>
        /// <param name="languageId">Language identifier; 0 to use a language used when placing an order</param>
        void PrintTransportOrdersToPdf(Stream stream, IList<TransportOrder> transportOrders,
            int languageId = 0);
    }
}
