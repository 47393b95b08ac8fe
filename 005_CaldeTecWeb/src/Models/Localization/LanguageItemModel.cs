/*
 * Holds one language for the edit form, checked by LanguageValidator through FluentValidation,
 * with two lists for choosing the default currency and the flag image.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Localization;

namespace CaldeTec.Web.Models.Localization
{
    /// <summary>
    /// Edit model of a language; the flag and currency lists are filled by
    /// LanguageItemModelFactory.
    /// </summary>
    [Validator(typeof(LanguageValidator))]
    public partial class LanguageItemModel : BaseAppEntityModel
    {
        /// <summary>
        /// Both lists start empty rather than null, so a view can enumerate them before the factory
        /// fills them.
        /// </summary>
        public LanguageItemModel()
        {
            AvailableCurrencies = new List<SelectListItem>();
            FlagFileNames = new List<string>();
        }

        [AppResourceDisplayName("Web.Languages.Fields.Name")]
        public string Name { get; set; }

        [AppResourceDisplayName("Web.Languages.Fields.LanguageCulture")]
        public string LanguageCulture { get; set; }

        [AppResourceDisplayName("Web.Languages.Fields.UniqueSeoCode")]
        public string UniqueSeoCode { get; set; }

        [AppResourceDisplayName("Web.Languages.Fields.FlagImageFileName")]
        public string FlagImageFileName { get; set; }

        [AppResourceDisplayName("Web.Languages.Fields.Rtl")]
        public bool Rtl { get; set; }

        /// <summary>
        /// Not nullable, so it binds as 0 when no currency is chosen.
        /// </summary>
        [AppResourceDisplayName("Web.Languages.Fields.DefaultCurrency")]
        public int DefaultCurrencyId { get; set; }

        /// <summary>
        /// Defaults to false, so a newly built model starts unpublished.
        /// </summary>
        [AppResourceDisplayName("Web.Languages.Fields.Published")]
        public bool Published { get; set; }

        [AppResourceDisplayName("Web.Languages.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        public IList<SelectListItem> AvailableCurrencies { get; set; }

        /// <summary>
        /// File names of the flag images found in the flags folder.
        /// </summary>
        public IList<string> FlagFileNames { get; set; }
    }
}
