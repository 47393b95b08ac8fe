using FluentValidation;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Framework.Validators;
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Validators.Accounting
{
    /// <summary>
    /// Validates an invoice update; the status decides whether the payment counts as received.
    /// </summary>
    public class AccountingInvoiceValidator : BaseAppValidator<AccountingInvoiceModel>
    {
        public AccountingInvoiceValidator(ILocalizationService localizationService)
        {
            RuleFor(x => x.InvoiceStatusId)
                .NotEmpty()
                .WithMessage(localizationService.GetResource("Web.Accounting.Invoice.Fields.InvoiceStatus.Required"));
        }
    }
}
