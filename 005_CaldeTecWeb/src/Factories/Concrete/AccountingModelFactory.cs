/*
 * Fills the dropdown option lists of the invoice search model and the invoice edit model, using
 * the company, accounting and bank account services plus localized resource text. Each method
 * changes the model passed in and returns nothing, so the caller must set the search or current
 * ids on the model first, because every option's Selected flag is computed from them. Most lists
 * get an empty-valued entry at index 0 in front of the service data. Bank account options are
 * loaded only once a bank id is known, which makes the bank list and the account list cascade.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.BankAccounts;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.BankAccounts;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Accounting;

namespace CaldeTec.Web.Factories.Concrete
{
    /// <summary>
    /// Keeps only the injected services in readonly fields, so no per-request state is carried from
    /// one prepare call to the next.
    /// </summary>
    public class AccountingModelFactory : IAccountingModelFactory
    {
        #region Fields

        /// <summary>
        /// Gets the company service
        /// </summary>
        private readonly ICompanyService _companyService;

        /// <summary>
        /// Gets the accounting service
        /// </summary>
        private readonly IAccountingService _accountingService;

        /// <summary>
        /// Gets the bank account service
        /// </summary>
        private readonly IBankAccountService _bankAccountService;

        /// <summary>
        /// Gets the localization service
        /// </summary>
        private readonly ILocalizationService _localizationService;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor to Initialize factory methods for Accounting Model
        /// </summary>
        /// <param name="companyService"> The company service.</param>
        /// <param name="accountingService"> The accounting service.</param>
        /// <param name="localizationService"> The localization service.</param>
        public AccountingModelFactory(ICompanyService companyService, IAccountingService accountingService,
            IBankAccountService bankAccountService, ILocalizationService localizationService)
        {
            _companyService = companyService;
            _accountingService = accountingService;
            _bankAccountService = bankAccountService;
            _localizationService = localizationService;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Prepare Invoice List model
        /// </summary>
        /// <param name="model">Invoice List Model</param>
        public void PrepareAccountingInvoiceListModel(AccountingInvoiceListModel model)
        {
            #region VendorCompanies

            // Every company from the service becomes a vendor choice, with no filtering here.
            var availableVendorCompanies = _companyService.GetAllCompanies();

            // Selected compares the nullable search id with each company Id, so
            // SearchVendorCompanyId = 3 marks only the company with Id 3, and a null id compares
            // false for every company. ToList materializes the projection so that a header entry
            // can be inserted.
            model.AvailableVendorCompanies = availableVendorCompanies.Select(x => new SelectListItem
            {
                Selected = model.SearchVendorCompanyId == x.Id,
                Text = x.CompanyName,
                Value = x.Id.ToString()
            }).ToList();

            // The "All" entry goes to index 0 with an empty Value, so posting it back leaves the
            // vendor filter unset; it is marked selected exactly when no vendor id is being
            // searched.
            model.AvailableVendorCompanies.Insert(0, new SelectListItem
            {
                Selected = model.SearchVendorCompanyId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            #endregion VendorCompanies

            #region IsPaymentReceived

            // A fixed three-way filter encoded as integers: -1 means no filter, 1 means payment
            // received and 0 means not received. The Value strings are what the form posts back
            // into SearchIsPaymentReceived.
            model.AvailableIsPaymentReceived = new List<SelectListItem>
            {
                new SelectListItem
                {
                    // Here "All" is an explicit -1 rather than a null id, so a
                    // SearchIsPaymentReceived other than -1, 0 or 1 leaves none of the three
                    // options selected.
                    Selected = model.SearchIsPaymentReceived == -1,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = "-1"
                },
                new SelectListItem
                {
                    Selected = model.SearchIsPaymentReceived == 1,
                    Text = _localizationService.GetResource("Web.Accounting.Invoice.IsPaymentReceived"),
                    Value = "1"
                },
                new SelectListItem
                {
                    Selected = model.SearchIsPaymentReceived == 0,
                    Text = _localizationService.GetResource("Web.Accounting.Invoice.NotPaymentReceived"),
                    Value = "0"
                }
            };

            #endregion IsPaymentReceived

            #region Accounting Status

            var availableInvoiceStatus = _accountingService.GetAllInvoiceStatus();

            // Statuses are shown by StatusDescription and matched on SearchInvoiceStatusId in the
            // same way as vendors, then get the same empty-valued "All" header.
            model.AvailableInvoiceStatus = availableInvoiceStatus.Select(x => new SelectListItem
            {
                Selected = model.SearchInvoiceStatusId == x.Id,
                Text = x.StatusDescription,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableInvoiceStatus.Insert(0, new SelectListItem
            {
                Selected = model.SearchInvoiceStatusId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            #endregion Accounting Status

            #region PaymentTypes

            // Payment type options come from the ToSelectList extension, called on the
            // PaymentType.Neft member with false. The result is copied with ToList so the "All"
            // header can be put in front.
            model.AvailablePaymentTypes = PaymentType.Neft.ToSelectList(false).ToList();

            model.AvailablePaymentTypes.Insert(0, new SelectListItem
            {
                Selected = model.SearchPaymentTypeId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            #endregion PaymentTypes

            #region Bank

            // The bank list feeds this filter, and SearchBankId also decides below whether any
            // bank accounts can be listed.
            var getAllBanks = _bankAccountService.GetAllBanks();

            model.AvailableBanks = getAllBanks.Select(x => new SelectListItem
            {
                Selected = model.SearchBankId == x.Id,
                Text = x.BankName,
                Value = x.Id.ToString()
            }).ToList();

            model.AvailableBanks.Insert(0, new SelectListItem
            {
                Selected = model.SearchBankId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            #endregion Bank

            #region BankAccount

            // Accounts depend on the chosen bank. Only a positive SearchBankId fetches that bank's
            // accounts; a null or zero id fails the comparison and falls to the prompt branch. For
            // example, SearchBankId = 4 loads bank 4's accounts with "All" first.
            if (model.SearchBankId > 0)
            {
                var getBankAccountsByBank = _bankAccountService.GetAllBankAccounts(bankId: model.SearchBankId);

                model.AvailableBankAccounts = getBankAccountsByBank.Select(x => new SelectListItem
                {
                    Selected = model.SearchBankAccountId == x.Id,
                    Text = x.BankAccountName,
                    Value = x.Id.ToString()
                }).ToList();

                model.AvailableBankAccounts.Insert(0, new SelectListItem
                {
                    Selected = model.SearchBankAccountId == null,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = ""
                });
            }
            else
            {
                // With no bank chosen, a single selected prompt asking for a bank is inserted into
                // the list the model already holds, rather than into a new list.
                model.AvailableBankAccounts.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Accounting.Invoice.List.Bank.Choose"),
                    Value = ""
                });
            }

            #endregion BankAccount

            #region BillStatus

            // Bill status options come from ToSelectList called on BillStatus.Pending with false,
            // and then get the same "All" header.
            model.AvailableBillStatus = BillStatus.Pending.ToSelectList(false).ToList();

            model.AvailableBillStatus.Insert(0, new SelectListItem
            {
                Selected = model.SearchPaymentTypeId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });

            #endregion BillStatus
        }

        /// <summary>
        /// Prepare Invoice model
        /// </summary>
        /// <param name="model">Invoice Model</param>
        public void PrepareAccountingInvoiceModel(AccountingInvoiceModel model)
        {
            #region Accounting Status List

            // The edit model's status list has no empty entry, so every option offered is a real
            // status; the option matching InvoiceStatusId is selected.
            var availableInvoiceStatus = _accountingService.GetAllInvoiceStatus();

            model.AvailableInvoiceStatus = availableInvoiceStatus.Select(x => new SelectListItem
            {
                Selected = model.InvoiceStatusId == x.Id,
                Text = x.StatusDescription,
                Value = x.Id.ToString()
            }).ToList();

            #endregion Accounting Status List

            #region PaymentTypes

            // ToSelectList is called on the model's own PaymentType value with its default
            // arguments, and the bill status list below is built the same way from the model's
            // BillStatus. The search method instead uses a fixed member and false.
            model.AvailablePaymentTypes = model.PaymentType.ToSelectList().ToList();

            #endregion PaymentTypes

            #region BillStatus

            model.AvailableBillStatus = model.BillStatus.ToSelectList().ToList();

            #endregion BillStatus

            #region Bank, BankAccount

            var getAllBanks = _bankAccountService.GetAllBanks();

            model.AvailableBanks = getAllBanks.Select(x => new SelectListItem
            {
                Selected = model.BankId == x.Id,
                Text = x.BankName,
                Value = x.Id.ToString()
            }).ToList();

            // As in the search model, the bank header reads "All" and is selected when BankId is
            // null.
            model.AvailableBanks.Insert(0, new SelectListItem
            {
                Selected = model.BankId == null,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = ""
            });
            // This is the same bank-then-account cascade as the search model, keyed on BankId and
            // BankAccountId. A positive BankId loads that bank's accounts with an "All" header;
            // otherwise only the choose-bank prompt is added.
            if (model.BankId > 0)
            {
                var getBankAccountsByBank = _bankAccountService.GetAllBankAccounts(bankId: model.BankId);

                model.AvailableBankAccounts = getBankAccountsByBank.Select(x => new SelectListItem
                {
                    Selected = model.BankAccountId == x.Id,
                    Text = x.BankAccountName,
                    Value = x.Id.ToString()
                }).ToList();

                model.AvailableBankAccounts.Insert(0, new SelectListItem
                {
                    Selected = model.BankAccountId == null,
                    Text = _localizationService.GetResource("Web.Common.All"),
                    Value = ""
                });
            }
            else
            {
                model.AvailableBankAccounts.Insert(0, new SelectListItem
                {
                    Selected = true,
                    Text = _localizationService.GetResource("Web.Accounting.Invoice.List.Bank.Choose"),
                    Value = ""
                });
            }

            #endregion Bank, BankAccount
        }

        #endregion Methods
    }
}
