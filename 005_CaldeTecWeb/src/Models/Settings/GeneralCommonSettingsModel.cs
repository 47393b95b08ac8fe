/*
 * Gathers general settings into one model made of eleven nested section models: store, SEO,
 * security, captcha, PDF, localization, full-text search, common, currency, transport and message
 * templates. The constructor creates every section, so views can reach any nested property without
 * a null check. MVC binds posted fields into the sections through prefixed names such as
 * SeoSettings.DefaultTitle. The FluentValidation attribute ties GeneralCommonSettingsValidator to
 * the model, so its rules run during binding. ActiveStoreScopeConfiguration is a plain int beside
 * the sections and is 0 until set.
 */
using System;
using System.Collections.Generic;
using CaldeTec.Web.Framework.Mvc;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Core.Domain.Seo;
using System.ComponentModel.DataAnnotations;
using CaldeTec.Web.Validators.Settings;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Web.Framework;

namespace CaldeTec.Web.Models.Settings
{
    [Validator(typeof(GeneralCommonSettingsValidator))]
    public class GeneralCommonSettingsModel : BaseAppModel
    {
        public GeneralCommonSettingsModel()
        {
            // Every section is created here; a view reading a property of a null section would
            // throw a NullReferenceException.
            StoreInformationSettings = new StoreInformationSettingsModel();
            SeoSettings = new SeoSettingsModel();
            SecuritySettings = new SecuritySettingsModel();
            CaptchaSettings = new CaptchaSettingsModel();
            PdfSettings = new PdfSettingsModel();
            LocalizationSettings = new LocalizationSettingsModel();
            FullTextSettings = new FullTextSettingsModel();
            CommonSettings = new CommonSettingsModel();
            CurrencySettings = new CurrencySettingsModel();
            TransportSettings = new TransportSettingsModel();
            MessageTemplatesSettings = new MessageTemplatesSettingsModel();
        }

        public StoreInformationSettingsModel StoreInformationSettings { get; set; }
        public SeoSettingsModel SeoSettings { get; set; }
        public SecuritySettingsModel SecuritySettings { get; set; }
        public CaptchaSettingsModel CaptchaSettings { get; set; }
        public PdfSettingsModel PdfSettings { get; set; }
        public LocalizationSettingsModel LocalizationSettings { get; set; }
        public FullTextSettingsModel FullTextSettings { get; set; }
        public CommonSettingsModel CommonSettings { get; set; }
        public CurrencySettingsModel CurrencySettings { get; set; }
        public TransportSettingsModel TransportSettings { get; set; }
        public MessageTemplatesSettingsModel MessageTemplatesSettings { get; set; }
        /// <summary>
        /// This is not a section model but a plain int, 0 by default.
        /// </summary>
        public int ActiveStoreScopeConfiguration { get; set; }

        #region Nested classes

        /// <summary>
        /// The store section holds a closed flag and the default theme as free text.
        /// </summary>
        public class StoreInformationSettingsModel
        {
            [AppResourceDisplayName("Web.Settings.Store.StoreClosed")]
            public bool StoreClosed { get; set; }
            [AppResourceDisplayName("Web.Settings.Store.DefaultStoreTheme")]
            public string DefaultStoreTheme { get; set; }
        }

        public class SeoSettingsModel
        {
            /// <summary>
            /// AllowHtml exempts this value from MVC request validation, so a separator containing
            /// characters such as &lt; can be posted; DefaultTitle below has the same exemption.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Seo.PageTitleSeparator")]
            [AllowHtml]
            public string PageTitleSeparator { get; set; }
            /// <summary>
            /// This is an enum from the SEO domain, and MVC binds it from the posted name or
            /// numeric value.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Seo.PageTitleSeoAdjustment")]
            public PageTitleSeoAdjustment PageTitleSeoAdjustment { get; set; }
            [AppResourceDisplayName("Web.Settings.Seo.DefaultTitle")]
            [AllowHtml]
            public string DefaultTitle { get; set; }
            [AppResourceDisplayName("Web.Settings.Seo.ConvertNonWesternChars")]
            public bool ConvertNonWesternChars { get; set; }
            [AppResourceDisplayName("Web.Settings.Seo.AllowUnicodeCharsInUrls")]
            public bool AllowUnicodeCharsInUrls { get; set; }
            [AppResourceDisplayName("Web.Settings.Seo.CanonicalUrlsEnabled")]
            public bool CanonicalUrlsEnabled { get; set; }
            /// <summary>
            /// This is also an enum, bound the same way as PageTitleSeoAdjustment.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Seo.WwwRequirement")]
            public WwwRequirement WwwRequirement { get; set; }
            [AppResourceDisplayName("Web.Settings.Seo.EnableJsBundling")]
            public bool EnableJsBundling { get; set; }
            [AppResourceDisplayName("Web.Settings.Seo.EnableCssBundling")]
            public bool EnableCssBundling { get; set; }
            /// <summary>
            /// MetaKeywords and MetaDescription have no AllowHtml, so markup-like input in them
            /// fails request validation, unlike PageTitleSeparator and DefaultTitle.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Seo.MetaKeywords")]
            public string MetaKeywords { get; set; }
            [AppResourceDisplayName("Web.Settings.Seo.MetaDescription")]
            public string MetaDescription { get; set; }
        }

        public class SecuritySettingsModel
        {
            [AppResourceDisplayName("Web.Settings.Security.ForceSslForAllPages")]
            public bool ForceSslForAllPages { get; set; }

            /// <summary>
            /// AllowHtml lets any characters in the key pass request validation; this class does
            /// not check its length or format.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Security.EncryptionKey")]
            [AllowHtml]
            public string EncryptionKey { get; set; }

            [AppResourceDisplayName("Web.Settings.Security.EnableXsrfProtectionForPublicStore")]
            public bool EnableXsrfProtectionForPublicStore { get; set; }

            /// <summary>
            /// The switch and the input name are independent properties, and this class does not
            /// require a name when the switch is on.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Security.HoneypotEnabled")]
            public bool HoneypotEnabled { get; set; }

            [AppResourceDisplayName("Web.Settings.Security.HoneypotInputName")]
            public string HoneypotInputName { get; set; }
        }

        /// <summary>
        /// The captcha section has a master switch, three per-page switches, two keys and a theme
        /// name.
        /// </summary>
        public class CaptchaSettingsModel
        {
            [AppResourceDisplayName("Web.Settings.Captcha.Enabled")]
            public bool Enabled { get; set; }

            [AppResourceDisplayName("Web.Settings.Captcha.ShowOnLoginPage")]
            public bool ShowOnLoginPage { get; set; }

            [AppResourceDisplayName("Web.Settings.Captcha.ShowOnPasswordRecoveryPage")]
            public bool ShowOnPasswordRecoveryPage { get; set; }

            [AppResourceDisplayName("Web.Settings.Captcha.ShowOnRegistrationPage")]
            public bool ShowOnRegistrationPage { get; set; }

            /// <summary>
            /// Both keys take AllowHtml so their characters pass request validation; this class
            /// does not require them when Enabled is true.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Captcha.SiteKey")]
            [AllowHtml]
            public string SiteKey { get; set; }

            [AppResourceDisplayName("Web.Settings.Captcha.SecretKey")]
            [AllowHtml]
            public string SecretKey { get; set; }

            /// <summary>
            /// The theme name is free text.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Captcha.ThemeName")]
            public string ThemeName { get; set; }
        }

        /// <summary>
        /// The PDF section holds a page-size flag, two logo picture ids and a font file name.
        /// </summary>
        public class PdfSettingsModel
        {
            [AppResourceDisplayName("Web.Settings.Pdf.LetterPageSizeEnabled")]
            public bool LetterPageSizeEnabled { get; set; }

            /// <summary>
            /// UIHint("Picture") makes MVC render this id with the Picture editor template instead
            /// of a plain number box; as a non-nullable int it is 0 until set.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Pdf.LogoPicture")]
            [UIHint("Picture")]
            public int LogoPictureId { get; set; }

            /// <summary>
            /// This uses the same Picture template as LogoPictureId and is independent of it.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Pdf.SecondLogoPicture")]
            [UIHint("Picture")]
            public int SecondLogoPictureId { get; set; }

            /// <summary>
            /// The file name is plain text, and this class does not check that the file exists.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Pdf.FontFileName")]
            public string FontFileName { get; set; }
        }

        /// <summary>
        /// The localization section has six independent boolean switches, and each of the three
        /// LoadAll flags covers its own kind of record.
        /// </summary>
        public class LocalizationSettingsModel
        {
            [AppResourceDisplayName("Web.Settings.Localization.UseImagesForLanguageSelection")]
            public bool UseImagesForLanguageSelection { get; set; }
            [AppResourceDisplayName("Web.Settings.Localization.SeoFriendlyUrlsForLanguagesEnabled")]
            public bool SeoFriendlyUrlsForLanguagesEnabled { get; set; }
            [AppResourceDisplayName("Web.Settings.Localization.AutomaticallyDetectLanguage")]
            public bool AutomaticallyDetectLanguage { get; set; }
            [AppResourceDisplayName("Web.Settings.Localization.LoadAllLocaleRecordsOnStartup")]
            public bool LoadAllLocaleRecordsOnStartup { get; set; }
            [AppResourceDisplayName("Web.Settings.Localization.LoadAllLocalizedPropertiesOnStartup")]
            public bool LoadAllLocalizedPropertiesOnStartup { get; set; }
            [AppResourceDisplayName("Web.Settings.Localization.LoadAllUrlRecordsOnStartup")]
            public bool LoadAllUrlRecordsOnStartup { get; set; }
        }

        /// <summary>
        /// This class has no constructor, so SearchModeValues stays null until a caller assigns a
        /// SelectList, unlike the lists in TransportSettingsModel.
        /// </summary>
        public class FullTextSettingsModel
        {
            /// <summary>
            /// Supported and Enabled are set independently in this class.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.FullText.Supported")]
            public bool Supported { get; set; }

            [AppResourceDisplayName("Web.Settings.FullText.Enabled")]
            public bool Enabled { get; set; }

            /// <summary>
            /// This is an enum bound from the posted name or numeric value.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.FullText.SearchMode")]
            public FulltextSearchMode SearchMode { get; set; }
            /// <summary>
            /// It has no display-name attribute and no default value.
            /// </summary>
            public SelectList SearchModeValues { get; set; }
        }

        /// <summary>
        /// The common section mixes switches, free-text values and one integer.
        /// </summary>
        public class CommonSettingsModel
        {
            [AppResourceDisplayName("Web.Settings.Common.UseStoredProceduresIfSupported")]
            public bool UseStoredProceduresIfSupported { get; set; }

            [AppResourceDisplayName("Web.Settings.Common.SitemapEnabled")]
            public bool SitemapEnabled { get; set; }

            [AppResourceDisplayName("Web.Settings.Common.DisplayJavaScriptDisabledWarning")]
            public bool DisplayJavaScriptDisabledWarning { get; set; }

            [AppResourceDisplayName("Web.Settings.Common.Log404Errors")]
            public bool Log404Errors { get; set; }

            /// <summary>
            /// The delimiter is plain text without AllowHtml, so markup-like input in it fails
            /// request validation.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Common.BreadcrumbDelimiter")]
            public string BreadcrumbDelimiter { get; set; }

            [AppResourceDisplayName("Web.Settings.Common.RenderXuaCompatible")]
            public bool RenderXuaCompatible { get; set; }

            /// <summary>
            /// This value is kept apart from the RenderXuaCompatible switch and is not cleared when
            /// the switch is off.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Common.XuaCompatibleValue")]
            public string XuaCompatibleValue { get; set; }

            /// <summary>
            /// The word list is a single string, and this class defines no separator for it.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Common.IgnoreLogWordlist")]
            public string IgnoreLogWordlist { get; set; }

            /// <summary>
            /// Several addresses share one string; this class defines neither how they are split
            /// nor any address format check.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Common.AdministrationMailAddresses")]
            public string AdministrationMailAddresses { get; set; }

            [AppResourceDisplayName("Web.Settings.Common.SupportPhoneNumber")]
            public string SupportPhoneNumber { get; set; }

            [AppResourceDisplayName("Web.Settings.Common.SupportEmailAddress")]
            public string SupportEmailAddress { get; set; }

            /// <summary>
            /// There is no range attribute here, so 0 or a negative number binds as posted unless
            /// the validator rejects it.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Common.MembershipPackageIntervalMonths")]
            public int MembershipPackageIntervalMonths { get; set; }
            
            [AppResourceDisplayName("Web.Settings.Common.SendNewCompanyRegistrationMessages")]
            public bool SendNewCompanyRegistrationMessages { get; set; }
        }

        /// <summary>
        /// The currency section holds a single flag.
        /// </summary>
        public class CurrencySettingsModel
        {
            [AppResourceDisplayName("Web.Settings.Currency.DisplayCurrencyLabel")]
            public bool DisplayCurrencyLabel { get; set; }
        }

        /// <summary>
        /// The transport section is the largest one, and its constructor starts the three option
        /// lists empty.
        /// </summary>
        public class TransportSettingsModel
        {
            public TransportSettingsModel()
            {
                // The three lists start empty so their dropdowns can render before options for
                // unit of measure, material group and material are loaded.
                AvailableUnitOfMeasures = new List<SelectListItem>();
                AvailableMaterialGroups = new List<SelectListItem>();
                AvailableMaterials = new List<SelectListItem>();
            }
            public IList<SelectListItem> AvailableUnitOfMeasures { get; set; }
            public IList<SelectListItem> AvailableMaterialGroups { get; set; }
            public IList<SelectListItem> AvailableMaterials { get; set; }

            /// <summary>
            /// None of the counts and limits below has a range attribute, so any int value binds as
            /// posted.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Transport.CreditsPerOrder")]
            public int CreditsPerOrder { get; set; }

            /// <summary>
            /// The timeout is a whole number of hours.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Transport.VehicleAssignTimeoutHours")]
            public int VehicleAssignTimeoutHours { get; set; }

            /// <summary>
            /// The due period is a whole number of days.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Transport.InvoicePaymentDueDays")]
            public int InvoicePaymentDueDays { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.MaxTransportOrderVehicleCount")]
            public int MaxTransportOrderVehicleCount { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.IsBackwardPlannedLoadingDateEnabled")]
            public bool IsBackwardPlannedLoadingDateEnabled { get; set; }

            /// <summary>
            /// The days and hours are two separate ints, not a single TimeSpan like
            /// DefaultUnloadingTime.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Transport.PlannedLoadingDateDaysAdded")]
            public int PlannedLoadingDateDaysAdded { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.PlannedLoadingDateHoursAdded")]
            public int PlannedLoadingDateHoursAdded { get; set; }

            /// <summary>
            /// Each hide and send flag below is an independent bool.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Transport.HideContractorCompanyNames")]
            public bool HideContractorCompanyNames { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.UsersCanChooseToHideCompanyName")]
            public bool UsersCanChooseToHideCompanyName { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.UsersCanChooseRequiredLicenses")]
            public bool UsersCanChooseRequiredLicenses { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.MaxBidReviseCount")]
            public int MaxBidReviseCount { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.HideBiddingCompanyNames")]
            public bool HideBiddingCompanyNames { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.SendMailOnNewTransportRequests")]
            public bool SendMailOnNewTransportRequests { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.SendMailOnNewTransportOrders")]
            public bool SendMailOnNewTransportOrders { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.SendMailOnCancelledTransportRequests")]
            public bool SendMailOnCancelledTransportRequests { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.SendMailOnCancelledTransportOrders")]
            public bool SendMailOnCancelledTransportOrders { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.HideCompanyRequests")]
            public bool HideCompanyRequests { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.HideCompanyBiddings")]
            public bool HideCompanyBiddings { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.HideCompanyOrdersOpened")]
            public bool HideCompanyOrdersOpened { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.HideCompanyCredits")]
            public bool HideCompanyCredits { get; set; }

            /// <summary>
            /// Non-nullable, so it is 0 until set, while DefaultMaterialGroupId and
            /// DefaultMaterialId are nullable and can stay unset.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Transport.DefaultUnitOfMeasure")]
            public int DefaultUnitOfMeasureId { get; set; }

            /// <summary>
            /// UIHint selects the TimePickerDefaultUnloadingTime editor template; a posted value
            /// such as 08:30 binds to a span of 8 hours 30 minutes.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Transport.DefaultUnloadingTime")]
            [UIHint("TimePickerDefaultUnloadingTime")]
            public TimeSpan DefaultUnloadingTime { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.DefaultMaterialGroup")]
            public int? DefaultMaterialGroupId { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.DefaultMaterial")]
            public int? DefaultMaterialId { get; set; }

            [AppResourceDisplayName("Web.Settings.Transport.UnloadingTransportDestinationRequiredOnLoadingMaterial")]
            public bool UnloadingTransportDestinationRequiredOnLoadingMaterial { get; set; }

            /// <summary>
            /// Nullable, so an empty field binds to null rather than to a number.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.Transport.TransportVehicleClearanceMaxCalculationTryCount")]
            public int? TransportVehicleClearanceMaxCalculationTryCount { get; set; }
        }

        /// <summary>
        /// The message template section holds a replacement flag, three colours, and a header and
        /// footer.
        /// </summary>
        public class MessageTemplatesSettingsModel
        {
            [AppResourceDisplayName("Web.Settings.MessageTemplates.CaseInvariantReplacement")]
            public bool CaseInvariantReplacement { get; set; }

            /// <summary>
            /// The three colours are plain strings, and this class does not check their format.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.MessageTemplates.Color1")]
            public string Color1 { get; set; }

            [AppResourceDisplayName("Web.Settings.MessageTemplates.Color2")]
            public string Color2 { get; set; }

            [AppResourceDisplayName("Web.Settings.MessageTemplates.Color3")]
            public string Color3 { get; set; }
            
            /// <summary>
            /// The header and footer take AllowHtml so they can hold HTML markup that request
            /// validation would otherwise reject.
            /// </summary>
            [AppResourceDisplayName("Web.Settings.MessageTemplates.MessageHeader")]
            [AllowHtml]
            public string MessageHeader { get; set; }

            [AppResourceDisplayName("Web.Settings.MessageTemplates.MessageFooter")]
            [AllowHtml]
            public string MessageFooter { get; set; }
        }

        #endregion
    }
}
