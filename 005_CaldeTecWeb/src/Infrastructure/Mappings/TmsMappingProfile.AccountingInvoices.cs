/*
 * Defines the AutoMapper maps between the AccountingInvoice entity and AccountingInvoiceModel, in
 * both directions, as one part of the partial TmsMappingProfile. Going from entity to model,
 * related entities are flattened into display fields, dates are formatted, an overdue flag is
 * computed and nested models are mapped, and then a post-mapping action runs. Going from model
 * back to entity, most members are ignored, so only the remaining same-named members are copied
 * onto the destination.
 */
using AutoMapper;

using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.BankAccounts;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models;
using CaldeTec.Web.Models.Accounting;
using CaldeTec.Web.Models.BankAccounts;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Localization;
using CaldeTec.Web.Models.Logging;
using CaldeTec.Web.Models.Membership;
using CaldeTec.Web.Models.Messages;
using CaldeTec.Web.Models.Vehicles;

using System;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Virtual, so a profile deriving from TmsMappingProfile can replace or extend these
        /// invoice maps.
        /// </summary>
        protected virtual void CreateAccountingInvoiceMaps()
        {
            // Select lists and formatted price, amount and name strings are ignored, so they are
            // not filled by member mapping. AfterMap<AccountingInvoiceModelMappingAction> runs
            // once every member mapping has finished. Navigation chains such as
            // BankAccount.Bank.BankName are flattened through MapFrom expressions. "G" renders
            // RecordUpdateDate in the current culture's general date and time pattern. "s" gives
            // the culture-invariant sortable pattern yyyy-MM-ddTHH:mm:ss.
            // IsInvoicePaymentDueDatePassed is evaluated against local DateTime.Now at mapping
            // time. A null due date yields false, and a due date exactly equal to now yields true
            // because the comparison is <=.
            CreateMap<AccountingInvoice, AccountingInvoiceModel>()
            .ForMember(dest => dest.AvailableInvoiceStatus, mo => mo.Ignore())
            .ForMember(dest => dest.AvailablePaymentTypes, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableBillStatus, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableBanks, mo => mo.Ignore())
            .ForMember(dest => dest.AvailableBankAccounts, mo => mo.Ignore())
            .ForMember(dest => dest.PricePerCreditFormatted, mo => mo.Ignore())
            .ForMember(dest => dest.PriceFormatted, mo => mo.Ignore())
            .ForMember(dest => dest.InvoiceAmountFormatted, mo => mo.Ignore())
            .ForMember(dest => dest.PaymentTypeName, mo => mo.Ignore())
            .ForMember(dest => dest.BankAccountInfo, mo => mo.Ignore())
            .ForMember(dest => dest.BillStatusName, mo => mo.Ignore())
            .ForMember(dest => dest.VendorCompanyName, mo => mo.MapFrom(x => x.VendorCompany.CompanyName))
            .ForMember(dest => dest.MembershipPackageName, mo => mo.MapFrom(x => x.MembershipPackage.PackageName))
            .ForMember(dest => dest.CurrencyCode, mo => mo.MapFrom(x => x.Currency.CurrencyCode))
            .ForMember(dest => dest.InvoiceStatusName, mo => mo.MapFrom(x => x.InvoiceStatus.StatusDescription))
            .ForMember(dest => dest.BankId, mo => mo.MapFrom(x => x.BankAccount.BankId))
            .ForMember(dest => dest.BankName, mo => mo.MapFrom(x => x.BankAccount.Bank.BankName))
            .ForMember(dest => dest.RecordUpdateDateFormatted, mo => mo.MapFrom(x => x.RecordUpdateDate.ToString("G")))
            .ForMember(dest => dest.RecordUpdateDateRelativeFormat, mo => mo.MapFrom(x => x.RecordUpdateDate.ToString("s")))
            .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
            .ForMember(dest => dest.VendorCompanyRegisteredUserEmail, mo => mo.MapFrom(x => x.VendorCompany.RegisteredByUser.Email))
            .ForMember(dest => dest.IsInvoicePaymentDueDatePassed, mo => mo.MapFrom(x => (x.InvoicePaymentDueDate.HasValue) ? x.InvoicePaymentDueDate.Value <= DateTime.Now : false))
            .ForMember(dest => dest.VendorCompanyModel, mo => mo.MapFrom(x => x.VendorCompany))
            .ForMember(dest => dest.UserCreditTransactionModel, mo => mo.MapFrom(x => x.UserCreditTransaction))
            .AfterMap<AccountingInvoiceModelMappingAction>();

            // Ignored members keep whatever value the destination already holds when a model is
            // mapped onto a loaded entity. These cover identifiers, navigations, credit and price
            // amounts, currency, dates, payment fields, the deleted flag and audit fields. A
            // posted model therefore cannot change them through this map. Any members not listed
            // are still copied by matching name.
            CreateMap<AccountingInvoiceModel, AccountingInvoice>()
            .ForMember(dest => dest.InvoiceStatus, mo => mo.Ignore())
            .ForMember(dest => dest.BankAccount, mo => mo.Ignore())
            .ForMember(dest => dest.VendorCompanyId, mo => mo.Ignore())
            .ForMember(dest => dest.VendorCompany, mo => mo.Ignore())
            .ForMember(dest => dest.UserCreditTransactionId, mo => mo.Ignore())
            .ForMember(dest => dest.UserCreditTransaction, mo => mo.Ignore())
            .ForMember(dest => dest.MembershipPackageId, mo => mo.Ignore())
            .ForMember(dest => dest.MembershipPackage, mo => mo.Ignore())
            .ForMember(dest => dest.CreditsCount, mo => mo.Ignore())
            .ForMember(dest => dest.PricePerCredit, mo => mo.Ignore())
            .ForMember(dest => dest.Price, mo => mo.Ignore())
            .ForMember(dest => dest.InvoiceAmount, mo => mo.Ignore())
            .ForMember(dest => dest.CurrencyId, mo => mo.Ignore())
            .ForMember(dest => dest.Currency, mo => mo.Ignore())
            .ForMember(dest => dest.InvoicingPeriod, mo => mo.Ignore())
            .ForMember(dest => dest.IsPaymentReceived, mo => mo.Ignore())
            .ForMember(dest => dest.InvoiceDate, mo => mo.Ignore())
            .ForMember(dest => dest.PaymentTypeId, mo => mo.Ignore())
            .ForMember(dest => dest.PaymentType, mo => mo.Ignore())
            .ForMember(dest => dest.InvoicePaymentDueDate, mo => mo.Ignore())
            .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
            .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
            .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
            .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
