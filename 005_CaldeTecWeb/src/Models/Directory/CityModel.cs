/*
 * Holds one city under a country, with its name, code, display order, optional external ids and a
 * count of its towns, validated by CityValidator when it is bound.
 */
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Directory;

namespace CaldeTec.Web.Models.Directory
{
    [Validator(typeof(CityValidator))]
    public class CityModel : BaseAppEntityModel
    {
        /// <summary>
        /// Points to the parent country and carries no display-name attribute.
        /// </summary>
        public int CountryId { get; set; }

        [AllowHtml]
        [AppResourceDisplayName("Web.Countries.Cities.Fields.CityName")]
        public string CityName { get; set; }

        /// <summary>
        /// Nullable, so a city can exist without this id; the same holds for IntegrationId.
        /// </summary>
        public int? geonameid { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }


        [AppResourceDisplayName("Web.Countries.Cities.Fields.CityCode")]
        public string CityCode { get; set; }

        public int? IntegrationId { get; set; }



        [AppResourceDisplayName("Web.Countries.Cities.Fields.NumberOfTowns")]
        public int NumberOfTowns { get; set; }

    }
}
