/*
 * Carries one region: its name, address, optional town, city and country with their display names,
 * audit fields and coordinates. RegionModelValidator is attached through the FluentValidation
 * Validator attribute. As in RegionListModel, the constructor gives the three option lists empty
 * instances, so a new model can be rendered or filled straight away.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Regions;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Regions
{
    /// <summary>
    /// Represents region model
    /// </summary>
    [Validator(typeof(RegionModelValidator))]
    public class RegionModel : BaseAppEntityModel
    {
        #region Constructor

        /// <summary>
        /// Instantiate default region model
        /// </summary>
        public RegionModel()
        {
            AvailableCountries = new List<SelectListItem>();
            AvailableCities = new List<SelectListItem>();
            AvailableTowns = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        [AppResourceDisplayName("Web.Regions.Fields.Name")]
        public string Name { get; set; }

        /// <summary>
        /// AllowHtml lets markup in a posted address pass request validation for this property
        /// only.
        /// </summary>
        [AppResourceDisplayName("Web.Regions.Fields.Address")]
        [AllowHtml]
        public string Address { get; set; }

        /// <summary>
        /// The town, city and country ids are nullable, so a region need not carry all three. Each
        /// id sits beside a name field that has the same display key.
        /// </summary>
        [AppResourceDisplayName("Web.Regions.Fields.Town")]
        public int? TownId { get; set; }

        [AppResourceDisplayName("Web.Regions.Fields.Town")]
        public string TownName { get; set; }

        [AppResourceDisplayName("Web.Regions.Fields.City")]
        public int? CityId { get; set; }

        [AppResourceDisplayName("Web.Regions.Fields.City")]
        public string CityName { get; set; }

        [AppResourceDisplayName("Web.Regions.Fields.Country")]
        public int? CountryId { get; set; }

        [AppResourceDisplayName("Web.Regions.Fields.Country")]
        public string CountryName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public int AddedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        /// <summary>
        /// The added date is non-nullable, while the update date is nullable and can stay empty.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }

        /// <summary>
        /// Both coordinates are stored as strings, and nothing in this model parses or range-checks
        /// them.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.Latitude")]
        public string Latitude { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.Longitude")]
        public string Longitude { get; set; }

        public IList<SelectListItem> AvailableCountries { get; set; }
        public IList<SelectListItem> AvailableCities { get; set; }
        public IList<SelectListItem> AvailableTowns { get; set; }

        #endregion
    }
}
