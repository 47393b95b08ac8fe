/*
 * Holds one town under a city, with its name, code and optional geonameid, validated by
 * TownValidator.
 */
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Directory;

namespace CaldeTec.Web.Models.Directory
{
    [Validator(typeof(TownValidator))]
    public class TownModel : BaseAppEntityModel
    {
        /// <summary>
        /// Id of the parent city; it carries no display-name attribute.
        /// </summary>
        public int CityId { get; set; }

        [AllowHtml]
        [AppResourceDisplayName("Web.Countries.Cities.Towns.Fields.TownName")]
        public string TownName { get; set; }

        [AppResourceDisplayName("Web.Countries.Cities.Towns.Fields.TownCode")]
        public string TownCode { get; set; }

        /// <summary>
        /// Nullable, so a town may have no such id.
        /// </summary>
        public int? geonameid { get; set; }

    }
}
