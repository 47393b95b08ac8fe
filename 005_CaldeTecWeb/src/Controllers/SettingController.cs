/*
 * Serves the administration page that shows and edits the site-wide settings in one form. The GET
 * action checks the ManageSettings permission and loads each settings class from the setting
 * service: store information, SEO, security, captcha, PDF, localization, common, currency,
 * transport and message templates. It copies their values onto the matching sub-models of one
 * GeneralCommonSettingsModel. The POST action reverses that copy: for each section it loads the
 * stored object, overwrites its fields from the posted model and saves it, then clears the
 * settings cache, logs the activity and redirects back to the GET action. Both actions must keep
 * matching field lists, or a value shown on the page will not be saved, or a saved value will not
 * be shown.
 */
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Seo;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Security;
using CaldeTec.Core.Domain.Stores;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Configuration;
using CaldeTec.Services.Common;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Security;
using CaldeTec.Web.Extensions;
using CaldeTec.Web.Framework.Controllers;
using CaldeTec.Web.Framework.Security.Captcha;
using CaldeTec.Web.Models.Settings;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Core.Domain.Localization;
using CaldeTec.Core.Domain.Transport;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Every dependency arrives through the constructor and is kept in a readonly field, and the
    /// controller keeps no other state between its two List actions.
    /// </summary>
    public class SettingController : BaseSystemController
    {
        /// <summary>
        /// _settingService does all loading and saving of the typed settings objects, and it also
        /// provides the cache clear at the end of the POST.
        /// </summary>
        private readonly ISettingService _settingService;
        private readonly IPermissionService _permissionService;
        /// <summary>
        /// _fulltextService is used only to report whether full-text search is supported; whether
        /// it is turned on is stored in CommonSettings.
        /// </summary>
        private readonly IFulltextService _fulltextService;
        private readonly IUserActivityService _userActivityService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// _settingsModelFactory is called only by the GET action, for the transport section of the
        /// model.
        /// </summary>
        private readonly ISettingsModelFactory _settingsModelFactory;

        public SettingController(ISettingService settingService,
            IPermissionService permissionService,
            IFulltextService fulltextService,
            IUserActivityService userActivityService,
            ILocalizationService localizationService,
            ISettingsModelFactory settingsModelFactory)
        {
            _settingService = settingService;
            this._permissionService = permissionService;
            this._fulltextService = fulltextService;
            this._userActivityService = userActivityService;
            this._localizationService = localizationService;
            this._settingsModelFactory = settingsModelFactory;
        }


        #region Generalcommon

        public ActionResult List()
        {
            // Both actions check the same ManageSettings permission first, so a user without it
            // gets the access-denied view before any setting is read.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageSettings))
                return AccessDeniedView();            
            // Raises the script timeout for this request to 300 seconds; the value applies only to
            // this GET, not to the POST that saves the form.
            Server.ScriptTimeout = 300;

            var model = new GeneralCommonSettingsModel();

            // CommonSettings is loaded first but copied late, because it feeds both the full-text
            // section and the common section further down.
            var commonSettings = _settingService.LoadSetting<CommonSettings>();
            var storeInformationSettings = _settingService.LoadSetting<StoreInformationSettings>();
            // StoreClosed and DefaultStoreTheme are the only store information fields on the page,
            // and the POST writes back just these two.
            model.StoreInformationSettings.StoreClosed = storeInformationSettings.StoreClosed;
            model.StoreInformationSettings.DefaultStoreTheme = storeInformationSettings.DefaultStoreTheme;

            var seoSettings = _settingService.LoadSetting<SeoSettings>();
            model.SeoSettings.PageTitleSeoAdjustment = seoSettings.PageTitleSeoAdjustment;
            model.SeoSettings.PageTitleSeparator = seoSettings.PageTitleSeparator;
            model.SeoSettings.DefaultTitle = seoSettings.DefaultTitle;
            model.SeoSettings.ConvertNonWesternChars = seoSettings.ConvertNonWesternChars;
            model.SeoSettings.AllowUnicodeCharsInUrls = seoSettings.AllowUnicodeCharsInUrls;
            model.SeoSettings.CanonicalUrlsEnabled = seoSettings.CanonicalUrlsEnabled;
            model.SeoSettings.WwwRequirement = seoSettings.WwwRequirement;
            model.SeoSettings.EnableJsBundling = seoSettings.EnableJsBundling;
            model.SeoSettings.EnableCssBundling = seoSettings.EnableCssBundling;
            model.SeoSettings.MetaKeywords = seoSettings.MetaKeywords;
            model.SeoSettings.MetaDescription = seoSettings.MetaDescription;

            var securitySettings = _settingService.LoadSetting<SecuritySettings>();
            model.SecuritySettings.ForceSslForAllPages = securitySettings.ForceSslForAllPages;
            model.SecuritySettings.EncryptionKey = securitySettings.EncryptionKey;
            model.SecuritySettings.EnableXsrfProtectionForPublicStore = securitySettings.EnableXsrfProtectionForPublicStore;
            model.SecuritySettings.HoneypotEnabled = securitySettings.HoneypotEnabled;
            model.SecuritySettings.HoneypotInputName = securitySettings.HoneypotInputName;

            // Captcha keys go into the model as stored; the POST checks that both are present only
            // when Enabled is set.
            var captchaSettings = _settingService.LoadSetting<CaptchaSettings>();
            model.CaptchaSettings.Enabled = captchaSettings.Enabled;
            model.CaptchaSettings.ShowOnLoginPage = captchaSettings.ShowOnLoginPage;
            model.CaptchaSettings.ShowOnPasswordRecoveryPage = captchaSettings.ShowOnPasswordRecoveryPage;
            model.CaptchaSettings.ShowOnRegistrationPage = captchaSettings.ShowOnRegistrationPage;
            model.CaptchaSettings.SiteKey = captchaSettings.SiteKey;
            model.CaptchaSettings.SecretKey = captchaSettings.SecretKey;
            model.CaptchaSettings.ThemeName = captchaSettings.ThemeName;

            var pdfSettings = _settingService.LoadSetting<PdfSettings>();
            model.PdfSettings.LetterPageSizeEnabled = pdfSettings.LetterPageSizeEnabled;
            model.PdfSettings.LogoPictureId = pdfSettings.LogoPictureId;
            model.PdfSettings.SecondLogoPictureId = pdfSettings.SecondLogoPictureId;
            model.PdfSettings.FontFileName = pdfSettings.FontFileName;

            var localizationSettings = _settingService.LoadSetting<LocalizationSettings>();
            model.LocalizationSettings.UseImagesForLanguageSelection = localizationSettings.UseImagesForLanguageSelection;
            model.LocalizationSettings.SeoFriendlyUrlsForLanguagesEnabled = localizationSettings.SeoFriendlyUrlsForLanguagesEnabled;
            model.LocalizationSettings.AutomaticallyDetectLanguage = localizationSettings.AutomaticallyDetectLanguage;
            model.LocalizationSettings.LoadAllLocaleRecordsOnStartup = localizationSettings.LoadAllLocaleRecordsOnStartup;
            model.LocalizationSettings.LoadAllLocalizedPropertiesOnStartup = localizationSettings.LoadAllLocalizedPropertiesOnStartup;
            model.LocalizationSettings.LoadAllUrlRecordsOnStartup = localizationSettings.LoadAllUrlRecordsOnStartup;

            // Supported comes from the full-text service, not from stored settings, so the page
            // can report full-text as unsupported even when UseFullTextSearch is stored as true.
            model.FullTextSettings.Supported = _fulltextService.IsFullTextSupported();
            model.FullTextSettings.Enabled = commonSettings.UseFullTextSearch;
            model.FullTextSettings.SearchMode = commonSettings.FullTextMode;
            // The mode drop-down is built from the current FullTextMode value through the
            // ToSelectList extension.
            model.FullTextSettings.SearchModeValues = commonSettings.FullTextMode.ToSelectList();

            model.CommonSettings.UseStoredProceduresIfSupported = commonSettings.UseStoredProceduresIfSupported;
            model.CommonSettings.SitemapEnabled = commonSettings.SitemapEnabled;
            model.CommonSettings.DisplayJavaScriptDisabledWarning = commonSettings.DisplayJavaScriptDisabledWarning;
            model.CommonSettings.Log404Errors = commonSettings.Log404Errors;
            model.CommonSettings.BreadcrumbDelimiter = commonSettings.BreadcrumbDelimiter;
            model.CommonSettings.RenderXuaCompatible = commonSettings.RenderXuaCompatible;
            model.CommonSettings.XuaCompatibleValue = commonSettings.XuaCompatibleValue;
            // The stored word list is a collection but the form edits one text box, so the words
            // are joined with commas. For example, ["bot", "crawler"] shows as "bot,crawler", and
            // the POST splits it back on the same separator. A word that itself contains a comma
            // comes back as two words after a save.
            model.CommonSettings.IgnoreLogWordlist = string.Join(",", commonSettings.IgnoreLogWordlist);
            model.CommonSettings.AdministrationMailAddresses = commonSettings.AdministrationMailAddresses;
            model.CommonSettings.SupportPhoneNumber = commonSettings.SupportPhoneNumber;
            model.CommonSettings.SupportEmailAddress = commonSettings.SupportEmailAddress;
            model.CommonSettings.MembershipPackageIntervalMonths = commonSettings.MembershipPackageIntervalMonths;
            model.CommonSettings.SendNewCompanyRegistrationMessages = commonSettings.SendNewCompanyRegistrationMessages;

            // DisplayCurrencyLabel is the only currency setting on this page.
            var currencySettings = _settingService.LoadSetting<CurrencySettings>();
            model.CurrencySettings.DisplayCurrencyLabel = currencySettings.DisplayCurrencyLabel;

            var transportSettings = _settingService.LoadSetting<TransportSettings>();
            model.TransportSettings.CreditsPerOrder = transportSettings.CreditsPerOrder;
            model.TransportSettings.VehicleAssignTimeoutHours = transportSettings.VehicleAssignTimeoutHours;
            model.TransportSettings.InvoicePaymentDueDays = transportSettings.InvoicePaymentDueDays;
            model.TransportSettings.MaxTransportOrderVehicleCount = transportSettings.MaxTransportOrderVehicleCount;
            model.TransportSettings.IsBackwardPlannedLoadingDateEnabled = transportSettings.IsBackwardPlannedLoadingDateEnabled;
            model.TransportSettings.PlannedLoadingDateDaysAdded = transportSettings.PlannedLoadingDateDaysAdded;
            model.TransportSettings.PlannedLoadingDateHoursAdded = transportSettings.PlannedLoadingDateHoursAdded;
            model.TransportSettings.HideContractorCompanyNames = transportSettings.HideContractorCompanyNames;
            model.TransportSettings.UsersCanChooseToHideCompanyName = transportSettings.UsersCanChooseToHideCompanyName;
            model.TransportSettings.UsersCanChooseRequiredLicenses = transportSettings.UsersCanChooseRequiredLicenses;
            model.TransportSettings.MaxBidReviseCount = transportSettings.MaxBidReviseCount;
            model.TransportSettings.HideBiddingCompanyNames = transportSettings.HideBiddingCompanyNames;
            model.TransportSettings.SendMailOnNewTransportRequests = transportSettings.SendMailOnNewTransportRequests;
            model.TransportSettings.SendMailOnNewTransportOrders = transportSettings.SendMailOnNewTransportOrders;
            model.TransportSettings.SendMailOnCancelledTransportRequests = transportSettings.SendMailOnCancelledTransportRequests;
            model.TransportSettings.SendMailOnCancelledTransportOrders = transportSettings.SendMailOnCancelledTransportOrders;
            model.TransportSettings.HideCompanyRequests = transportSettings.HideCompanyRequests;
            model.TransportSettings.HideCompanyBiddings = transportSettings.HideCompanyBiddings;
            model.TransportSettings.HideCompanyOrdersOpened = transportSettings.HideCompanyOrdersOpened;
            model.TransportSettings.HideCompanyCredits = transportSettings.HideCompanyCredits;            
            model.TransportSettings.DefaultUnitOfMeasureId = transportSettings.DefaultUnitOfMeasureId;            
            model.TransportSettings.DefaultUnloadingTime = transportSettings.DefaultUnloadingTime;
            model.TransportSettings.DefaultMaterialGroupId = transportSettings.DefaultMaterialGroupId;
            model.TransportSettings.DefaultMaterialId = transportSettings.DefaultMaterialId;
            model.TransportSettings.UnloadingTransportDestinationRequiredOnLoadingMaterial = transportSettings.UnloadingTransportDestinationRequiredOnLoadingMaterial;
            // This value is copied as stored; on save, an empty posted value is replaced with 1.
            model.TransportSettings.TransportVehicleClearanceMaxCalculationTryCount = transportSettings.TransportVehicleClearanceMaxCalculationTryCount;

            // Called only after every transport field has been copied, so the factory receives a
            // model that already holds the stored transport values.
            _settingsModelFactory.PrepareTransportSettingsModel(model.TransportSettings);

            // Header and footer are free text; the POST can accept HTML in them because request
            // validation is turned off for that action.
            var messageTemplatesSettings = _settingService.LoadSetting<MessageTemplatesSettings>();
            model.MessageTemplatesSettings.CaseInvariantReplacement = messageTemplatesSettings.CaseInvariantReplacement;
            model.MessageTemplatesSettings.Color1 = messageTemplatesSettings.Color1;
            model.MessageTemplatesSettings.Color2 = messageTemplatesSettings.Color2;
            model.MessageTemplatesSettings.Color3 = messageTemplatesSettings.Color3;
            model.MessageTemplatesSettings.MessageHeader = messageTemplatesSettings.MessageHeader;
            model.MessageTemplatesSettings.MessageFooter = messageTemplatesSettings.MessageFooter;

            // The view receives only the model; nothing is written back during the GET.
            return View(model);
        }

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation for this action, which lets
        /// posted fields such as the message header and footer carry HTML markup.
        /// </summary>
        [HttpPost]
        [FormValueRequired("save")]
        [ValidateInput(false)]
        public ActionResult List(GeneralCommonSettingsModel model, FormCollection form)
        {
            // Permission is checked again because the POST can be sent directly without the page
            // ever being loaded.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageSettings))
                return AccessDeniedView();

            // Loaded here but saved only after the full-text and common fields below are set, so
            // this one instance collects both sections before its single SaveSetting.
            var commonSettings = _settingService.LoadSetting<CommonSettings>();

            // Each section follows the same load, overwrite and save order. Loading first keeps
            // every property of the settings class that this form does not edit, because only the
            // listed fields are replaced.
            var storeInformationSettings = _settingService.LoadSetting<StoreInformationSettings>();
            storeInformationSettings.StoreClosed = model.StoreInformationSettings.StoreClosed;
            storeInformationSettings.DefaultStoreTheme = model.StoreInformationSettings.DefaultStoreTheme;
            _settingService.SaveSetting(storeInformationSettings);
            
            var seoSettings = _settingService.LoadSetting<SeoSettings>();
            seoSettings.PageTitleSeoAdjustment = model.SeoSettings.PageTitleSeoAdjustment;
            seoSettings.PageTitleSeparator = model.SeoSettings.PageTitleSeparator;
            seoSettings.DefaultTitle = model.SeoSettings.DefaultTitle;
            seoSettings.ConvertNonWesternChars = model.SeoSettings.ConvertNonWesternChars;
            seoSettings.AllowUnicodeCharsInUrls = model.SeoSettings.AllowUnicodeCharsInUrls;
            seoSettings.CanonicalUrlsEnabled = model.SeoSettings.CanonicalUrlsEnabled;
            seoSettings.WwwRequirement = model.SeoSettings.WwwRequirement;
            seoSettings.EnableJsBundling = model.SeoSettings.EnableJsBundling;
            seoSettings.EnableCssBundling = model.SeoSettings.EnableCssBundling;
            seoSettings.MetaKeywords = model.SeoSettings.MetaKeywords;
            seoSettings.MetaDescription = model.SeoSettings.MetaDescription;
            _settingService.SaveSetting(seoSettings);

            var securitySettings = _settingService.LoadSetting<SecuritySettings>();
            securitySettings.ForceSslForAllPages = model.SecuritySettings.ForceSslForAllPages;
            securitySettings.EncryptionKey = model.SecuritySettings.EncryptionKey;
            securitySettings.EnableXsrfProtectionForPublicStore = model.SecuritySettings.EnableXsrfProtectionForPublicStore;
            securitySettings.HoneypotEnabled = model.SecuritySettings.HoneypotEnabled;
            securitySettings.HoneypotInputName = model.SecuritySettings.HoneypotInputName;
            _settingService.SaveSetting(securitySettings);

            var captchaSettings = _settingService.LoadSetting<CaptchaSettings>();
            captchaSettings.Enabled = model.CaptchaSettings.Enabled;
            captchaSettings.ShowOnLoginPage = model.CaptchaSettings.ShowOnLoginPage;
            captchaSettings.ShowOnPasswordRecoveryPage = model.CaptchaSettings.ShowOnPasswordRecoveryPage;
            captchaSettings.ShowOnRegistrationPage = model.CaptchaSettings.ShowOnRegistrationPage;
            captchaSettings.SiteKey = model.CaptchaSettings.SiteKey;
            captchaSettings.SecretKey = model.CaptchaSettings.SecretKey;
            captchaSettings.ThemeName = model.CaptchaSettings.ThemeName;

            // Captcha needs both keys when enabled. For example, Enabled set to true with an empty
            // or whitespace-only SecretKey raises the error notification.
            if (captchaSettings.Enabled)
            {
                
                //validate entered values
                if (string.IsNullOrWhiteSpace(captchaSettings.SiteKey) || string.IsNullOrWhiteSpace(captchaSettings.SecretKey))
                {
                    // The notification does not stop the request: the captcha settings are still
                    // saved as entered, and the action goes on to the success notification and the
                    // redirect.
                    ErrorNotification(_localizationService.GetResource("Web.Settings.Captcha.Keys.Required"));
                }
            }
            _settingService.SaveSetting(captchaSettings);

            var pdfSettings = _settingService.LoadSetting<PdfSettings>();
            pdfSettings.LetterPageSizeEnabled = model.PdfSettings.LetterPageSizeEnabled;
            pdfSettings.LogoPictureId = model.PdfSettings.LogoPictureId;
            pdfSettings.SecondLogoPictureId = model.PdfSettings.SecondLogoPictureId;
            pdfSettings.FontFileName = model.PdfSettings.FontFileName;
            _settingService.SaveSetting(pdfSettings);

            var localizationSettings = _settingService.LoadSetting<LocalizationSettings>();
            localizationSettings.UseImagesForLanguageSelection = model.LocalizationSettings.UseImagesForLanguageSelection;
            localizationSettings.SeoFriendlyUrlsForLanguagesEnabled = model.LocalizationSettings.SeoFriendlyUrlsForLanguagesEnabled;
            localizationSettings.AutomaticallyDetectLanguage = model.LocalizationSettings.AutomaticallyDetectLanguage;
            localizationSettings.LoadAllLocaleRecordsOnStartup = model.LocalizationSettings.LoadAllLocaleRecordsOnStartup;
            localizationSettings.LoadAllLocalizedPropertiesOnStartup = model.LocalizationSettings.LoadAllLocalizedPropertiesOnStartup;
            localizationSettings.LoadAllUrlRecordsOnStartup = model.LocalizationSettings.LoadAllUrlRecordsOnStartup;
            _settingService.SaveSetting(localizationSettings);

            // The full-text flags are stored on CommonSettings; Supported is not written back
            // because the GET computes it on each request.
            commonSettings.UseFullTextSearch = model.FullTextSettings.Enabled;
            commonSettings.FullTextMode = model.FullTextSettings.SearchMode;

            commonSettings.UseStoredProceduresIfSupported = model.CommonSettings.UseStoredProceduresIfSupported;
            commonSettings.SitemapEnabled = model.CommonSettings.SitemapEnabled;
            commonSettings.DisplayJavaScriptDisabledWarning = model.CommonSettings.DisplayJavaScriptDisabledWarning;
            commonSettings.Log404Errors = model.CommonSettings.Log404Errors;
            commonSettings.BreadcrumbDelimiter = model.CommonSettings.BreadcrumbDelimiter;
            commonSettings.RenderXuaCompatible = model.CommonSettings.RenderXuaCompatible;
            commonSettings.XuaCompatibleValue = model.CommonSettings.XuaCompatibleValue;
            // Reverses the comma join from the GET, so the text "bot,crawler" becomes a two-item
            // list.
            commonSettings.IgnoreLogWordlist = model.CommonSettings.IgnoreLogWordlist.SplitSafe(",").ToList();
            commonSettings.AdministrationMailAddresses = model.CommonSettings.AdministrationMailAddresses;
            commonSettings.SupportPhoneNumber = model.CommonSettings.SupportPhoneNumber;
            commonSettings.SupportEmailAddress = model.CommonSettings.SupportEmailAddress;
            commonSettings.MembershipPackageIntervalMonths = model.CommonSettings.MembershipPackageIntervalMonths;
            commonSettings.SendNewCompanyRegistrationMessages = model.CommonSettings.SendNewCompanyRegistrationMessages;
            // This is the only save of CommonSettings, so any field set on commonSettings after
            // this line would not be stored.
            _settingService.SaveSetting(commonSettings);

            var currencySettings = _settingService.LoadSetting<CurrencySettings>();
            currencySettings.DisplayCurrencyLabel = model.CurrencySettings.DisplayCurrencyLabel;
            _settingService.SaveSetting(currencySettings);

            // Transport fields are copied one by one. HideCompanyBiddings and HideCompanyRequests
            // appear in a different order than in the GET, but each still maps to its own
            // property.
            var transportSettings = _settingService.LoadSetting<TransportSettings>();            
            transportSettings.CreditsPerOrder = model.TransportSettings.CreditsPerOrder;
            transportSettings.VehicleAssignTimeoutHours = model.TransportSettings.VehicleAssignTimeoutHours;
            transportSettings.InvoicePaymentDueDays = model.TransportSettings.InvoicePaymentDueDays;
            transportSettings.MaxTransportOrderVehicleCount = model.TransportSettings.MaxTransportOrderVehicleCount;
            transportSettings.IsBackwardPlannedLoadingDateEnabled = model.TransportSettings.IsBackwardPlannedLoadingDateEnabled;
            transportSettings.PlannedLoadingDateDaysAdded = model.TransportSettings.PlannedLoadingDateDaysAdded;
            transportSettings.PlannedLoadingDateHoursAdded = model.TransportSettings.PlannedLoadingDateHoursAdded;
            transportSettings.HideContractorCompanyNames = model.TransportSettings.HideContractorCompanyNames;
            transportSettings.UsersCanChooseToHideCompanyName = model.TransportSettings.UsersCanChooseToHideCompanyName;
            transportSettings.UsersCanChooseRequiredLicenses = model.TransportSettings.UsersCanChooseRequiredLicenses;
            transportSettings.MaxBidReviseCount = model.TransportSettings.MaxBidReviseCount;
            transportSettings.HideBiddingCompanyNames = model.TransportSettings.HideBiddingCompanyNames;
            transportSettings.SendMailOnNewTransportRequests = model.TransportSettings.SendMailOnNewTransportRequests;
            transportSettings.SendMailOnNewTransportOrders = model.TransportSettings.SendMailOnNewTransportOrders;
            transportSettings.SendMailOnCancelledTransportRequests = model.TransportSettings.SendMailOnCancelledTransportRequests;
            transportSettings.SendMailOnCancelledTransportOrders = model.TransportSettings.SendMailOnCancelledTransportOrders;
            transportSettings.HideCompanyBiddings = model.TransportSettings.HideCompanyBiddings;
            transportSettings.HideCompanyRequests = model.TransportSettings.HideCompanyRequests;
            transportSettings.HideCompanyOrdersOpened = model.TransportSettings.HideCompanyOrdersOpened;
            transportSettings.HideCompanyCredits = model.TransportSettings.HideCompanyCredits;
            transportSettings.DefaultUnitOfMeasureId = model.TransportSettings.DefaultUnitOfMeasureId;
            transportSettings.DefaultUnloadingTime = model.TransportSettings.DefaultUnloadingTime;
            transportSettings.DefaultMaterialGroupId = model.TransportSettings.DefaultMaterialGroupId;
            transportSettings.DefaultMaterialId = model.TransportSettings.DefaultMaterialId;
            transportSettings.UnloadingTransportDestinationRequiredOnLoadingMaterial = model.TransportSettings.UnloadingTransportDestinationRequiredOnLoadingMaterial;
            // The posted value is nullable. An empty field is stored as 1, while a value such as 3
            // is stored as 3. Every other transport field is stored exactly as posted.
            transportSettings.TransportVehicleClearanceMaxCalculationTryCount = model.TransportSettings.TransportVehicleClearanceMaxCalculationTryCount ?? 1;
            _settingService.SaveSetting(transportSettings);

            var messageTemplatesSettings = _settingService.LoadSetting<MessageTemplatesSettings>();
            messageTemplatesSettings.CaseInvariantReplacement = model.MessageTemplatesSettings.CaseInvariantReplacement;
            messageTemplatesSettings.Color1 = model.MessageTemplatesSettings.Color1;
            messageTemplatesSettings.Color2 = model.MessageTemplatesSettings.Color2;
            messageTemplatesSettings.Color3 = model.MessageTemplatesSettings.Color3;
            messageTemplatesSettings.MessageHeader = model.MessageTemplatesSettings.MessageHeader;
            messageTemplatesSettings.MessageFooter = model.MessageTemplatesSettings.MessageFooter;
            // This is the last section save, so the cache clear and activity log that follow run
            // only after all ten settings objects have been saved.
            _settingService.SaveSetting(messageTemplatesSettings);

            //now clear settings cache
            _settingService.ClearCache();

            //activity log
            _userActivityService.InsertActivity(SystemActivityLogTypes.SettingsUpdate.SystemKeyword, _localizationService.GetResource("ActivityLog.Settings.Update"));

            // This notification is shown even when the captcha key error was raised above.
            SuccessNotification(_localizationService.GetResource("Web.Settings.Update"));

            // Redirecting to the GET List instead of returning a view means the page is rebuilt
            // from the freshly saved settings, and a browser refresh repeats the GET rather than
            // the save.
            return RedirectToAction("List");
        }
        #endregion
    }
}
