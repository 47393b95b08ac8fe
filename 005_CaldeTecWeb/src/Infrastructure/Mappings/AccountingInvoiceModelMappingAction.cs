/*
 * Fills the display-only fields of an accounting invoice view model once AutoMapper has copied the
 * plain members. On each call it resolves the localization, work context and price formatter
 * services from the engine container. It formats the three amounts in the invoice's own currency,
 * localizes the payment type and bill status, and builds a bank account label.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class AccountingInvoiceModelMappingAction : IMappingAction<AccountingInvoice, AccountingInvoiceModel>
    {
        public void Process(AccountingInvoice source, AccountingInvoiceModel destination, ResolutionContext context)
        {
            var localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var workContext = EngineContext.Current.Resolve<IWorkContext>();
            var priceFormatter = EngineContext.Current.Resolve<IPriceFormatter>();

            // A missing price per credit yields an empty string, not a formatted zero.
            destination.PricePerCreditFormatted = source.PricePerCredit.HasValue ? priceFormatter.FormatPrice(source.PricePerCredit.Value, true, source.Currency) : string.Empty;
            destination.PriceFormatted = priceFormatter.FormatPrice(source.Price, true, source.Currency);
            destination.InvoiceAmountFormatted = priceFormatter.FormatPrice(source.InvoiceAmount, true, source.Currency);
            destination.PaymentTypeName = source.PaymentType.GetLocalizedEnum(localizationService, workContext);
            destination.BillStatusName = source.BillStatus.GetLocalizedEnum(localizationService, workContext);
            // For example, account "Main" at bank "Central" gives "Main (Central)". A linked
            // account must have its Bank set, because Bank is read without a null test.
            destination.BankAccountInfo = source.BankAccount != null ? string.Format("{0} ({1})", source.BankAccount.BankAccountName, source.BankAccount.Bank.BankName) : string.Empty;

        }
    }
}
