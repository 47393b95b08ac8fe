/*
 * Describes a city under a country and carries its towns in a lazily created collection.
 */
using CaldeTec.Core.Domain.Customers;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Directory
{
    public class City : BaseEntity
    {
        private ICollection<Town> _towns;

        public int CountryId { get; set; }
        public string CityName { get; set; }
        public int? geonameid { get; set; }
        public int DisplayOrder { get; set; }
        public string CityCode { get; set; }
        public int? IntegrationId { get; set; }

        public virtual Country Country { get; set; }
        public virtual ICollection<Town> Towns
        {
            // Creates and caches an empty list on first read, so reading Towns never yields null,
            // even after the protected setter stored null.
            get { return _towns ?? (_towns = new List<Town>()); }
            protected set { _towns = value; }
        }
    }
}
