/*
 * Defines the request and response shapes for purchase detail queries. DTOPurchaseDetailRequest
 * reuses the AutomaticRequestInfoResponse credential block and adds a paging block, card number,
 * plate, fleet id, start and end dates and two query flags. DTOPurchaseDetail returns the shared
 * AutomaticResponseInfo status block, a list of purchase rows and a paging block with a total item
 * count.
 */
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.PetrolOfisi
{
    public class DTOPurchaseDetail
    {
        public AutomaticResponseInfo automaticResponseInfo { get; set; }
        public List<PurchaseDetail> purchaseInfoList { get; set; }
        public AutomaticPagedResponseInfo automaticPagedResponseInfo { get; set; }
    }

    public class PurchaseDetail
    {
        public DateTime transactionDate { get; set; }
        public string plate { get; set; }
        public string fleetName { get; set; }
        public string cardNo { get; set; }
        public string productName { get; set; }
        public decimal quantity { get; set; }
        public decimal amount { get; set; }
        public string stationName { get; set; }
        public string cityName { get; set; }
        public string transactionType { get; set; }
        public int stationId { get; set; }
        public int productId { get; set; }
        public string viuId { get; set; }
        public string rrpid { get; set; }
        public string stationTrnxId { get; set; }
        public decimal unitPrice { get; set; }
        public string operationType { get; set; }
    }

    public class AutomaticPagedResponseInfo
    {
        public int pageIndex { get; set; }
        public int pageSize { get; set; }
        public int totalItemCount { get; set; }
    }

    public class DTOPurchaseDetailRequest
    {
        public AutomaticRequestInfoResponse AutomaticRequestInfo { get; set; }
        /// <summary>
        /// Typed as the Purchase paging class. AutomaticPagedRequestInfoResponsePurchaseDetail has
        /// the same two fields but cannot be assigned here.
        /// </summary>
        public AutomaticPagedRequestInfoResponsePurchase AutomaticPagedRequestInfo { get; set; }
        public string CardNo { get; set; }
        public string Plate { get; set; }
        /// <summary>
        /// Both flags are false when not set.
        /// </summary>
        public bool QueryPrepaid { get; set; }
        public bool QueryStandard { get; set; }
        /// <summary>
        /// EndDate and StartDate are non-nullable, so leaving one unset sends DateTime.MinValue.
        /// </summary>
        public DateTime EndDate { get; set; }
        public string FleetId { get; set; }
        public DateTime StartDate { get; set; }
    }
    public class AutomaticPagedRequestInfoResponsePurchaseDetail
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }

    public class AutomaticPagedRequestInfoResponsePurchase
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }

}
