/*
 * Holds one company's settings for an external API: a base address, login fields, the current
 * tokens and one string for each named invoice, proforma or waybill operation, along with audit
 * fields. The model validator keeps ApiName unique within one CompanyId.
 */
using System;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyApi : BaseEntity
    {
        public int CompanyId { get; set; }
        public string ApiName { get; set; }
        public string BaseUrl { get; set; }
        public string UserEmail { get; set; }
        public string VKN { get; set; }
        public string Password { get; set; }
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public string PreparingCreditInvoiceTransaction { get; set; }
        public string PreparingProformaInvoiceTransaction {get;set;}
        public string GetCreditInvoiceListTransaction { get; set; }
        public string GetProformaInvoiceListTransaction { get; set; }
        public string PreparingSalesWaybillTransaction { get; set; }
        public string GetCreditInvoiceHtmlTransaction { get; set; }
        public string GetProformaInvoiceHtmlTransaction { get; set; }
        public string GetDeliveryNoteHtmlTransaction { get; set; }
        public bool IsActive { get; set; }
        public int CreatedByUserId { get; set; }
        public DateTime Created { get; set; }
        /// <summary>
        /// Deletion is kept as a nullable timestamp plus the deleting user's id, unlike the bool
        /// Deleted flag on the other entities in this document.
        /// </summary>
        public int? UpdatedByUserId { get; set; }
        public DateTime? Updated { get; set; }
        public int? DeletedByUserId { get; set; }
        public DateTime? Deleted { get; set; }
    }
}
