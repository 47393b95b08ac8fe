/*
 * Backs the admin and vendor pages for membership packages: listing, creating and editing
 * packages, buying a package for credits, granting credits by hand, and charting credit activity.
 * Package admin actions need the ManageMembershipPackages permission, while purchase actions are
 * open only to system admins or users whose company is in the Vendors category. A purchase adds
 * the package's credits to the company and records a UserCreditTransaction. It then writes an
 * AccountingInvoice linked to that transaction, sends a mail, and hands the result model to
 * PurchaseResult through TempData. The two dashboard actions read approved credit transactions
 * back per day or per month and return chart series as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CaldeTec.Core;
using CaldeTec.Core.Domain;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Membership;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Accounting;
using CaldeTec.Services.Catalog;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Media;
using CaldeTec.Services.Messages;
using CaldeTec.Services.Membership;
using CaldeTec.Services.Security;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Membership;
using Telerik.Web.Mvc;
using System.Globalization;
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Web.Controllers
{
	public class MembershipController : BaseSystemController
	{
		private readonly IMembershipService _membershipService;
		private readonly IMembershipModelFactory _membershipModelFactory;
		private readonly IPermissionService _permissionService;
		private readonly ILocalizationService _localizationService;
		private readonly IWorkContext _workContext;
		private readonly IUserActivityService _userActivityService;
		private readonly IUserService _userService;
		private readonly ICompanyService _companyService;
		private readonly IAccountingService _accountingService;
		private readonly IWorkflowMessageService _workflowMessageService;
		private readonly IPriceFormatter _priceFormatter;
		private readonly ILanguageService _languageService;
		/// <summary>
		/// Used only in the purchase flow: the new invoice is passed through GetProxiedEntity, and
		/// the returned instance is the one inserted and mailed.
		/// </summary>
		private readonly GenericHelper<AccountingInvoice> _ghAccountingInvoice;
		/// <summary>
		/// Supplies InvoicePaymentDueDays, which sets the due date of transfer invoices.
		/// </summary>
		private readonly TransportSettings _transportSettings;
		/// <summary>
		/// Supplies MembershipPackageIntervalMonths, which sets how long purchased credits are
		/// valid.
		/// </summary>
		private readonly CommonSettings _commonSettings;

		public MembershipController(IMembershipService membershipService, IMembershipModelFactory membershipModelFactory, 
			IPermissionService permissionService, ILocalizationService localizationService, 
			IWorkContext workContext, IUserActivityService userActivityService, 
			IUserService userService, ICompanyService companyService, 
			IAccountingService accountingService, IWorkflowMessageService workflowMessageService, 
			IPriceFormatter priceFormatter, ILanguageService languageService, 
			GenericHelper<AccountingInvoice> ghAccountingInvoice, TransportSettings transportSettings,
			CommonSettings commonSettings)    
		{
			this._membershipService = membershipService;
			this._membershipModelFactory = membershipModelFactory;
			this._permissionService = permissionService;
			this._localizationService = localizationService;
			this._workContext = workContext;
			this._userActivityService = userActivityService;
			this._userService = userService;
			this._companyService = companyService;
			this._accountingService = accountingService;
			this._workflowMessageService = workflowMessageService;
			this._priceFormatter = priceFormatter;
			this._languageService = languageService;
			this._ghAccountingInvoice = ghAccountingInvoice;
			this._transportSettings = transportSettings;
			this._commonSettings = commonSettings;
		}
		public ActionResult Index()
		{
			// The controller root has no page of its own and always sends the user to the package
			// list.
			return RedirectToAction("Packages");
        }

        #region Membership Packages

		public ActionResult Packages()
		{

			if (!_permissionService.Authorize(StandardPermissionProvider.ManageMembershipPackages))
				return AccessDeniedView();

			var model = new MembershipPackageListModel();
			_membershipModelFactory.PrepareMembershipPackageListModel(model);
			return View(model);
		}

		[HttpPost]
		[GridAction(EnableCustomBinding = true)]
		public ActionResult MembershipPackageList(GridCommand command, MembershipPackageListModel model)
		{

			// Grid calls are AJAX, so a denied request gets a localized text body naming the
			// missing permission instead of the access-denied view.
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageMembershipPackages))
				return Content(string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageMembershipPackages"));

			//sorting
			string orderBy = null;
			var orderDirection = 0;
			// Only the first sort descriptor is honoured. With none, orderBy stays null and the
			// direction stays 0, and the service's default order applies.
			if (command.SortDescriptors.Count > 0)
			{
				orderBy = command.SortDescriptors.FirstOrDefault().Member;
				orderDirection = (int)command.SortDescriptors.FirstOrDefault().SortDirection;
			}
			// The grid's page number is 1-based, so it is lowered by one for the service. The
			// special-package filter is three-way: null means no filter, 1 means true, and any
			// other value means false.
			var packages = _membershipService.GetAllMembershipPackages(model.SearchPackageName, model.SearchPackageDescription,
				model.SearchPackagePriceFrom, model.SearchPackagePriceTo, model.SearchPriceCurrencyId, 
				model.SearchCreditsCountFrom, model.SearchCreditsCountTo, null, 
				model.SearchIsSpecialPackage.HasValue ? model.SearchIsSpecialPackage.Value == 1 : (bool?) null, false,
				orderBy, orderDirection, command.Page - 1, command.PageSize);

            // Total comes from the paged list's TotalCount, so the grid can show the full page
            // count while Data holds only the current page.
            var gridModel = new GridModel<MembershipPackageModel>
			{
				Data = packages.Select(x => x.ToModel()),
                Total = packages.TotalCount
			};

			return Json(gridModel);
		}

		public ActionResult CreatePackage()
		{

			if (!_permissionService.Authorize(StandardPermissionProvider.ManageMembershipPackages))
				return AccessDeniedView();

			var model = new MembershipPackageModel();
			_membershipModelFactory.PrepareMembershipPackageModel(model);
			//locales
			this.AddLocales(_languageService, model.Locales);
			return View(model);
		}

		[HttpPost, FormValueRequired("save", "save-new"), ParameterBasedOnFormName("save-new", "continueNew")]
		[ValidateInput(false)]
		public ActionResult CreatePackage(MembershipPackageModel model, bool continueNew)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageMembershipPackages))
				return AccessDeniedView();

			// Names are compared case-insensitively against every package, so "Gold" and "gold"
			// clash. A null posted name matches no stored name here and is left to model
			// validation.
			if(_membershipService.GetAllMembershipPackages().FirstOrDefault(x => x.PackageName.ToLower() == model.PackageName?.ToLower()) != null)
			{
				ModelState.AddModelError("", _localizationService.GetResource("Web.Membership.Packes.Fields.PackageName.Exists"));
			}

			if (ModelState.IsValid)
			{
				// The package is inserted before its locales and the recommended flag are written,
				// because both steps use the Id set by the insert.
				var package = model.ToEntity();
                package.CreatedByUserId = _workContext.CurrentUser.Id;
				_membershipService.InsertMembershipPackage(package);

				//locales
				_membershipModelFactory.UpdateMembershipPackageLocales(package, model);

				// Recommending is only ever set here, never cleared. Which other packages lose the
				// flag is decided inside SetRecommendedMembershipPackage.
				if(model.IsRecommended)
				{
					_membershipService.SetRecommendedMembershipPackage(package.Id);
				}

				//activity log
				_userActivityService.InsertActivity(
					SystemActivityLogTypes.MembershipPackageInsert.SystemKeyword,
					_localizationService.GetResource("ActivityLog.MembershipPackage.Insert"), model.PackageName);

				SuccessNotification(_localizationService.GetResource("Web.Membership.Packages.Insert"));

				// The "save-new" button sets continueNew, which reopens an empty create form
				// instead of returning to the list.
				return continueNew ? RedirectToAction("CreatePackage") : RedirectToAction("Packages");
			}

			//if we got this far, something failed, redisplay form
			_membershipModelFactory.PrepareMembershipPackageModel(model);
			return View(model);
		}


		public ActionResult EditPackage(int id)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageMembershipPackages))
				return AccessDeniedView();

			var package = _membershipService.GetMembershipPackageById(id);
			if (package == null)
				return RedirectToAction("Packages");

            var model = package.ToModel();
			_membershipModelFactory.PrepareMembershipPackageModel(model);
			//locales
			this.AddLocales(_languageService, model.Locales, (locale, languageId) =>
			{
				locale.PackageDescription = package.GetLocalized(x => x.PackageDescription, languageId, false, false);
				locale.PackageName = package.GetLocalized(x => x.PackageName, languageId, false, false);
			});

			return View(model);
		}

		[HttpPost, FormValueRequired("save", "save-new"), ParameterBasedOnFormName("save-new", "continueNew")]
		[ValidateInput(false)]
		public ActionResult EditPackage(MembershipPackageModel model, bool continueNew)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageMembershipPackages))
				return AccessDeniedView();

			var package = _membershipService.GetMembershipPackageById(model.Id);
			if (package == null)
				return RedirectToAction("Packages");

			// Unlike the create check, the package being edited is left out, so saving it under
			// its own name does not count as a duplicate.
			if(_membershipService.GetAllMembershipPackages().FirstOrDefault(x => x.Id != model.Id && x.PackageName.ToLower() == model.PackageName?.ToLower()) != null)
			{
				ModelState.AddModelError("", _localizationService.GetResource("Web.Membership.Packes.Fields.PackageName.Exists"));
			}
			if (ModelState.IsValid)
			{
				package = model.ToEntity(package);
                package.LastUpdatedByUserId = _workContext.CurrentUser.Id;
				_membershipService.UpdateMembershipPackage(package);

				//locales
				_membershipModelFactory.UpdateMembershipPackageLocales(package, model);

				if (model.IsRecommended)
				{
					_membershipService.SetRecommendedMembershipPackage(package.Id);
				}

				//activity log
				_userActivityService.InsertActivity(
					SystemActivityLogTypes.MembershipPackageUpdate.SystemKeyword,
					_localizationService.GetResource("ActivityLog.MembershipPackage.Update"), model.PackageName);


				SuccessNotification(_localizationService.GetResource("Web.Membership.Packages.Update"));

				// Even from the edit page, "save-new" goes to the create form.
				return continueNew ? RedirectToAction("CreatePackage") : RedirectToAction("Packages");
			}


			//if we got this far, something failed, redisplay form
			_membershipModelFactory.PrepareMembershipPackageModel(model);
			return View(model);
		}


		public ActionResult PackageDetail(int id)
		{
			if (!_permissionService.Authorize(StandardPermissionProvider.ManageMembershipPackages))
				return AccessDeniedView();

			var package = _membershipService.GetMembershipPackageById(id);
			if (package == null)
				return RedirectToAction("Packages");

            var model = package.ToModel();
            _membershipModelFactory.PrepareMembershipPackageModel(model);
			return View(model);
		}


		public ActionResult PurchasePackage()
		{
			// The same access rule guards every purchase action: system admins pass, and so does
			// any user whose company exists and has the Vendors category. Everyone else is sent to
			// the home page.
			if(!_workContext.CurrentUser.IsSystemAdmin() && 
				!(_workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategoryId == (int)CompanyCategoryEnum.Vendors))
			{
				return RedirectToRoute("HomePage");
			}
			return View();
		}

		public ActionResult Purchase(int id)
		{
			if(!_workContext.CurrentUser.IsSystemAdmin() && 
				!(_workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategoryId == (int)CompanyCategoryEnum.Vendors))
			{
				return RedirectToRoute("HomePage");
			}

			var package = _membershipService.GetMembershipPackageById(id);
			// A missing or inactive package is treated like no access and sends the user home, so
			// inactive packages cannot be bought.
			if(package == null || !package.IsActive)
			{
				return RedirectToRoute("HomePage");
			}

			var model = new MembershipPackagePurchaseModel();
			model.MembershipPackageModel = package.ToModel();
			// Only the displayed price is multiplied by 1.18 here; the stored package price is
			// left as it is. For example, 100 becomes 118 and is formatted in the package's
			// currency.
			model.MembershipPackageModel.PackagePrice = model.MembershipPackageModel.PackagePrice * (decimal) 1.18;
			model.MembershipPackageModel.FormattedPackagePrice =
				_priceFormatter.FormatPrice(model.MembershipPackageModel.PackagePrice.Value, showCurrency: true, currencyCode: model.MembershipPackageModel.PriceCurrencyCode);

            return View(model);
		}

		[HttpPost]
		public ActionResult Purchase(MembershipPackagePurchaseModel model)
		{
			if (!_workContext.CurrentUser.IsSystemAdmin() &&
				!(_workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategoryId == (int)CompanyCategoryEnum.Vendors))
			{
				return RedirectToRoute("HomePage");
			}

			// The package is loaded again by Id, so price and credits come from the stored
			// package, not from the posted form.
			var package = _membershipService.GetMembershipPackageById(model.MembershipPackageModel.Id);
			if (package == null || !package.IsActive)
			{
				return RedirectToRoute("HomePage");
			}

			if (ModelState.IsValid)
			{
				//update the current company credit information
				_workContext.CurrentUser.Company.CurrentCredits += package.CreditsCount;
				_companyService.UpdateCompany(_workContext.CurrentUser.Company);

				//insert credit transaction entity
				var userCreditTransaction = new UserCreditTransaction
				{
					UserId = _workContext.CurrentUser.Id,
					Description = package.PackageName,
					PackageId = package.Id,
					PricePaid = package.PackagePrice,
					PriceCurrencyId = package.PriceCurrencyId,
					Credits = package.CreditsCount,
					DateValidUntil = DateTime.Now.AddMonths(_commonSettings.MembershipPackageIntervalMonths),
					IsApproved = true,
					ApprovedByUserId = _workContext.CurrentUser.Id,
					IsDeleted = false
				};
				// Inserted before the invoice is built, because the invoice links to it through
				// userCreditTransaction.Id.
				_membershipService.InsertUserCreditTransaction(userCreditTransaction);

				//generate invoice
				//invoice statuses
				var waitingForPaymentStatus = _accountingService.GetAllInvoiceStatus().FirstOrDefault();
				var waitingForConfirmationStatus = _accountingService.GetAllInvoiceStatus().FirstOrDefault();


				//insert accounting invoice
				var accountingInvoice = new AccountingInvoice
				{
					VendorCompanyId = _workContext.CurrentUser.CompanyId.Value,
					UserCreditTransactionId = userCreditTransaction.Id,
					MembershipPackageId = package.Id,
					CreditsCount = package.CreditsCount,
					PricePerCredit = package.CreditsCount / package.PackagePrice,
					Price = package.PackagePrice,
					InvoiceAmount = package.PackagePrice * (decimal) 1.18,
					CurrencyId = package.PriceCurrencyId,
					InvoiceDate = DateTime.Now,
					IsPaymentReceived = model.PaymentType == PaymentType.CreditCard,
					InvoiceStatusId = model.PaymentType == PaymentType.CreditCard ? waitingForConfirmationStatus.Id : waitingForPaymentStatus.Id,
					PaymentType = model.PaymentType.Value,
					BankAccountId = model.PaymentType == PaymentType.CreditCard ? (int?) null : model.BankAccountId,
					InvoicePaymentDueDate = model.PaymentType == PaymentType.CreditCard ? DateTime.Now : DateTime.Now.AddDays(_transportSettings.InvoicePaymentDueDays),
					BillStatus = BillStatus.InTransit,
					IsDeleted = false,
					LastUpdatedByUserId = _workContext.CurrentUser.Id
				};
				accountingInvoice = _ghAccountingInvoice.GetProxiedEntity(accountingInvoice);
				_accountingService.InsertAccountingInvoice(accountingInvoice);

				//send email
				_workflowMessageService.SendCreditsPurchasedMail(accountingInvoice, _workContext.WorkingLanguage.Id);

				//prepare result model
				model.ProcessResult = true;
				// The result model records the invoice due date. Only transfers get an extra text,
				// with that due date formatted into the localized message.
				model.ProcessResultTitle = _localizationService.GetResource("Web.Membership.Packages.Purchase.Success");
				model.ProcessResultInvoicePaymentDueDate = accountingInvoice.InvoicePaymentDueDate;
				if (model.PaymentType == PaymentType.Transfer)
				{
					model.ProcessResultText = string.Format(
						_localizationService.GetResource("Web.Membership.Packages.Purchase.Transfer.Text"),
						accountingInvoice.InvoicePaymentDueDate);
				}

				// The model is kept in TempData across the redirect, so a page refresh does not
				// repeat the purchase.
				TempData["MembershipPackagePurchaseModel"] = model;
				return RedirectToAction("PurchaseResult");
			}

			//if we got this far, something failed, redisplay form
			_membershipModelFactory.PrepareMembershipPackagePurchaseModel(model);
			return View(model);
		}

		public ActionResult PurchaseResult()
		{
			if (!_workContext.CurrentUser.IsSystemAdmin() &&
				!(_workContext.CurrentUser.Company != null && _workContext.CurrentUser.Company.CompanyCategoryId == (int)CompanyCategoryEnum.Vendors))
			{
				return RedirectToRoute("HomePage");
			}
			//get purchase model that is saved in temp data
			var model = TempData["MembershipPackagePurchaseModel"] as MembershipPackagePurchaseModel;
			if (model == null)
			{
				return RedirectToRoute("HomePage");
			}
			return View(model);
		}

		[HttpPost]
		public ActionResult InsertUserCreditTransaction(UserCreditTransactionModel model, int? companyId)
		{
			// These defaults make up the reply for non-admins: result false, a no-access message,
			// and 0 credits.
			var result = false;
			var message = _localizationService.GetResource("web.common.no.access");
			var currentCredits = 0;

			if (_workContext.CurrentUser.IsSystemAdmin())
			{
				//if no userId, we should found it by companyId
				if (!model.UserId.HasValue)
				{
					if (companyId.HasValue)
					{
						var company = _companyService.GetCompanyById(companyId.Value);
						if (company != null)
						{
							model.UserId = company.RegisteredByUserId;
						}
					}
					else
					{
						message = _localizationService.GetResource("Web.Companies.NotFound");
					}
				}


				if (model.UserId.HasValue)
				{
					var user = _userService.GetUserById(model.UserId.Value);
					if (user != null)
					{
						//update the current company credit information
						user.Company.CurrentCredits += model.Credits.Value;
						_companyService.UpdateCompany(user.Company);

						var userCreditTransaction = model.ToEntity();
						// Manual grants are approved at once and record the admin as
						// GrantedByUserId.
						userCreditTransaction.IsApproved = true;
						userCreditTransaction.GrantedByUserId = _workContext.CurrentUser.Id;

						_membershipService.InsertUserCreditTransaction(userCreditTransaction);

						//activity log
						_userActivityService.InsertActivity(
							SystemActivityLogTypes.UserCreditTransactionInsert.SystemKeyword,
							_localizationService.GetResource("ActivityLog.UserCreditTransaction.Insert"), user.GetFullName(), user.Id, model.Credits.Value);

						result = true;
						message = "";
						// The new company balance is sent back so the caller can show it without a
						// reload.
						currentCredits = user.Company.CurrentCredits;
					}
					else
					{
						message = _localizationService.GetResource("Web.Users.NotFound");
					}
				}
				else
				{
					message = _localizationService.GetResource("Web.Users.NotFound");
				}
			}
			

			return Json(new
			{
				result,
				message,
				currentCredits
			});
		}

		[HttpPost]
		public ActionResult PreparePaymentForm(int paymentTypeId)
		{
			var result = false;
			var html = _localizationService.GetResource("Web.Membership.Packages.PaymentType.NotFound");
			// Any value not defined in PaymentType returns result false with the localized
			// not-found text as html.
			if(Enum.IsDefined(typeof(PaymentType), paymentTypeId))
			{
				var model = new MembershipPackagePurchaseModel()
				{
					PaymentTypeId = paymentTypeId
				};
				_membershipModelFactory.PrepareMembershipPackagePurchaseModel(model);

				// CreditCard gets its own partial view. Every other defined payment type gets the
				// transfer partial.
				switch((PaymentType)paymentTypeId)
				{
					case PaymentType.CreditCard:
						html = RenderPartialViewToString("_Purchase.CreditCard", model);
						break;
					default:
						html = RenderPartialViewToString("_Purchase.Transfer", model);
						break;
				}
				result = true;
			}
			return Json(new
			{
				result,
				html
			});
		}

		#endregion

        #region Dashboard Methods
		[HttpPost]
		public ActionResult CreditTransactionsDashboard(int chartType)
		{
			// The three lists line up by index: each label has one credits total and one redeems
			// total.
			var labels = new List<string>();
			var credits = new List<int>();
			var redeems = new List<int>();
			var date = DateTime.Today;
			var cultureInfo = new System.Globalization.CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
			var dateTimeFormatInfo = cultureInfo.DateTimeFormat;

			//chart type by week
			if (chartType != 1)
			{
				// Sunday is mapped from 0 to 7 so the week starts on Monday. For example, on a
				// Wednesday (3) fromDate is two days back, and the loop yields Monday, Tuesday and
				// Wednesday. On a Sunday it goes six days back and yields seven days.
				var dayOfWeek = (int)date.DayOfWeek;
				if (dayOfWeek == 0)
					dayOfWeek = 7;
				var fromDate = date.AddDays(-1 * (dayOfWeek - 1));
				do
				{
					labels.Add(string.Format("{0} ({1:d})", dateTimeFormatInfo.GetAbbreviatedDayName(fromDate.DayOfWeek), fromDate));

					// Each day covers fromDate up to the next midnight. Transactions with positive
					// Credits count as granted, and those with negative Credits count as redeemed.
					var creditTransactions = _membershipService.GetAllUserCreditTransactions(isApproved: true, createdOnFrom: fromDate, createdOnTo: fromDate.AddDays(1)).Where(x => x.Credits > 0);
					var creditRedeem = _membershipService.GetAllUserCreditTransactions(isApproved: true, createdOnFrom: fromDate, createdOnTo: fromDate.AddDays(1)).Where(x => x.Credits < 0);

					credits.Add(creditTransactions.Sum(x => x.Credits));
					// Redeemed totals are negative sums, so they are turned positive for the
					// chart. For example, -5 and -3 plot as 8.
					redeems.Add(Math.Abs(creditRedeem.Sum(x => x.Credits)));

					fromDate = fromDate.AddDays(1);
				}
				while (fromDate <= date);
			}

			//chart type by year
			if(chartType == 1)
			{
				// The loop runs from 0 to 12, so it gives 13 months: the same month last year up
				// to the current month. For example, a date in March plots March last year through
				// March this year.
				var fromDate = date.AddMonths(-12);
				for(var i = 0; i <= 12; i++)
				{
					var tmpDate = fromDate.AddMonths(i);
					labels.Add(string.Format("{0} {1:yy}", dateTimeFormatInfo.GetAbbreviatedMonthName(tmpDate.Month), tmpDate));

					// The month range runs from the 1st to the 1st of the next month, so the last
					// day of the month is fully included.
					var tmpFromDate = new DateTime(tmpDate.Year, tmpDate.Month, 1);
					var tmpToDate = new DateTime(tmpDate.Year, tmpDate.Month, DateTime.DaysInMonth(tmpDate.Year, tmpDate.Month)).AddDays(1);

					var creditTransactions = _membershipService.GetAllUserCreditTransactions(isApproved: true, createdOnFrom: tmpFromDate, createdOnTo: tmpToDate).Where(x => x.Credits > 0);
					var creditRedeem = _membershipService.GetAllUserCreditTransactions(isApproved: true, createdOnFrom: tmpFromDate, createdOnTo: tmpToDate).Where(x => x.Credits < 0);

					credits.Add(creditTransactions.Sum(x => x.Credits));
					redeems.Add(Math.Abs(creditRedeem.Sum(x => x.Credits)));
				}
			}

			return Json(new
			{
				labels,
				credits,
				redeems
			});
		}

		[HttpPost]
		public ActionResult CreditRevenueDashboard(int chartType)
		{
			var labels = new List<string>();
			// Holds one revenue total per label, in the currency amounts as stored in PricePaid.
			var credits = new List<decimal>();
			var date = DateTime.Today;
			var cultureInfo = new System.Globalization.CultureInfo(_workContext.WorkingLanguage.LanguageCulture, false);
			var dateTimeFormatInfo = cultureInfo.DateTimeFormat;

			//chart type by week
			if (chartType != 1)
			{
				// The week is built as in CreditTransactionsDashboard: Monday through today.
				var dayOfWeek = (int)date.DayOfWeek;
				if (dayOfWeek == 0)
					dayOfWeek = 7;
				var fromDate = date.AddDays(-1 * (dayOfWeek - 1));
				do
				{
					labels.Add(string.Format("{0} ({1:d})", dateTimeFormatInfo.GetAbbreviatedDayName(fromDate.DayOfWeek), fromDate));

					// Revenue is the sum of PricePaid over approved transactions. Those without a
					// price are left out, so unpaid grants add nothing.
					var creditTransactions = _membershipService.GetAllUserCreditTransactions(isApproved: true, createdOnFrom: fromDate, createdOnTo: fromDate.AddDays(1)).Where(x => x.PricePaid.HasValue);

					credits.Add(creditTransactions.Sum(x => x.PricePaid.Value));

					fromDate = fromDate.AddDays(1);
				}
				while (fromDate <= date);
			}

			//chart type by year
			if (chartType == 1)
			{
				// Thirteen monthly points from the same month last year up to the current month,
				// each ending at the 1st of the next month.
				var fromDate = date.AddMonths(-12);
				for (var i = 0; i <= 12; i++)
				{
					var tmpDate = fromDate.AddMonths(i);
					labels.Add(string.Format("{0} {1:yy}", dateTimeFormatInfo.GetAbbreviatedMonthName(tmpDate.Month), tmpDate));

					var tmpFromDate = new DateTime(tmpDate.Year, tmpDate.Month, 1);
					var tmpToDate = new DateTime(tmpDate.Year, tmpDate.Month, DateTime.DaysInMonth(tmpDate.Year, tmpDate.Month)).AddDays(1);

					var creditTransactions = _membershipService.GetAllUserCreditTransactions(isApproved: true, createdOnFrom: tmpFromDate, createdOnTo: tmpToDate).Where(x => x.PricePaid.HasValue);

					credits.Add(creditTransactions.Sum(x => x.PricePaid.Value));
				}
			}

			return Json(new
			{
				labels,
				credits
			});
		}
        #endregion
	}
}
