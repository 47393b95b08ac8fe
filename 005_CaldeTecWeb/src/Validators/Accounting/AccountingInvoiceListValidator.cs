/*
 * Each message is looked up through the localization service once, while the constructor runs, and
 * is then kept as fixed text on its rule.
 */
using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Validators.Accounting
{
    /// <summary>
    /// Checks the invoice search filter: each date range may be left open, and when both ends are
    /// given the end may not lie before the start.
    /// </summary>
    public class AccountingInvoiceListValidator : BaseAppValidator<AccountingInvoiceListModel>
    {
        public AccountingInvoiceListValidator(ILocalizationService localizationService)
        {
            // The rule is skipped when From is empty. When To is empty the comparison passes too,
            // because FluentValidation's comparison checks accept a null value. Example: From on
            // the 10th and To on the 1st fails with the range message, while To equal to From
            // passes because the bound is inclusive.
            RuleFor(x => x.SearchInvoiceDateTo).GreaterThanOrEqualTo(x => x.SearchInvoiceDateFrom).When(x => x.SearchInvoiceDateFrom.HasValue).WithMessage(localizationService.GetResource("Web.Accounting.Invoice.Fields.InvoiceDate.InvalidRange"));
            // The remaining pairs follow the same pattern, and each reports under its own To
            // field, so two broken ranges give two separate errors.
            RuleFor(x => x.SearchPaymentReceivedDateTo).GreaterThanOrEqualTo(x => x.SearchPaymentReceivedDateFrom).When(x => x.SearchPaymentReceivedDateFrom.HasValue).WithMessage(localizationService.GetResource("Web.Accounting.Invoice.Fields.PaymentReceivedDate.InvalidRange"));
            RuleFor(x => x.SearchInvoicePaymentDueDateTo).GreaterThanOrEqualTo(x => x.SearchInvoicePaymentDueDateFrom).When(x => x.SearchInvoicePaymentDueDateFrom.HasValue).WithMessage(localizationService.GetResource("Web.Accounting.Invoice.Fields.InvoicePaymentDueDate.InvalidRange"));
            RuleFor(x => x.SearchBilledDateTo).GreaterThanOrEqualTo(x => x.SearchBilledDateFrom).When(x => x.SearchBilledDateFrom.HasValue).WithMessage(localizationService.GetResource("Web.Accounting.Invoice.Fields.BilledDate.InvalidRange"));
            RuleFor(x => x.SearchRefundedDateTo).GreaterThanOrEqualTo(x => x.SearchRefundedDateFrom).When(x => x.SearchRefundedDateFrom.HasValue).WithMessage(localizationService.GetResource("Web.Accounting.Invoice.Fields.RefundedDate.InvalidRange"));
        }
    }
}
