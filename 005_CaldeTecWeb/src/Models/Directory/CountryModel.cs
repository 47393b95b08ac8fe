/*
 * Holds one country's name, two-letter ISO code, optional geonameid, active flag, city count and
 * pre-selection flag, validated by CountryValidator.
 */
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Directory;

namespace CaldeTec.Web.Models.Directory
{
    [Validator(typeof(CountryValidator))]
    public class CountryModel : BaseAppEntityModel
    {
        public CountryModel()
        {
            // Matches the bool default, so a new instance starts as not pre-selected.
            PreSelected = false;
        }

        [AllowHtml]
        [AppResourceDisplayName("Web.Countries.Fields.CountryName")]
        public string CountryName { get; set; }

        /// <summary>
        /// AllowHtml on the ISO code and on the name lets posted values that contain markup pass
        /// MVC request validation.
        /// </summary>
        [AllowHtml]
        [AppResourceDisplayName("Web.Countries.Fields.TwoLetterIsoCode")]
        public string TwoLetterIsoCode { get; set; }

        public int? geonameid { get; set; }


        public bool PreSelected { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Countries.Fields.NumberOfCities")]
        public int NumberOfCities { get; set; }

    }
}
