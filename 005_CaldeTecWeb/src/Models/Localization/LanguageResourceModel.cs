/*
 * Edit model for one localized text resource, checked by LanguageResourceValidator through the
 * FluentValidation Validator attribute.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Localization;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Localization
{
    [Validator(typeof(LanguageResourceValidator))]
    public partial class LanguageResourceModel : BaseAppEntityModel
    {
        /// <summary>
        /// AllowHtml lets posted text containing markup bind to Name, Value and LanguageName
        /// instead of being rejected by request validation.
        /// </summary>
        [AppResourceDisplayName("Web.Languages.Resources.Fields.Name")]
        [AllowHtml]
        public string Name { get; set; }

        [AppResourceDisplayName("Web.Languages.Resources.Fields.Value")]
        [AllowHtml]
        public string Value { get; set; }

        [AppResourceDisplayName("Web.Languages.Resources.Fields.LanguageName")]
        [AllowHtml]
        public string LanguageName { get; set; }

        /// <summary>
        /// LanguageId has no label key; it ties the resource to its language.
        /// </summary>
        public int LanguageId { get; set; }
    }
}
