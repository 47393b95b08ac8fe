/*
 * Describes a country and holds its cities in a collection property.
 */
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Directory
{
    public class Country : BaseEntity
    {
        private ICollection<City> _cities;

        public string CountryName { get; set; }
        public string TwoLetterIsoCode { get; set; }
        public int? geonameid { get; set; }
        public bool PreSelected { get; set; }
        public bool IsActive { get; set; }

        public virtual ICollection<City> Cities
        {
            // The first read creates and keeps an empty list, so callers can add cities without a
            // null check.
            get { return _cities ?? (_cities = new List<City>()); }
            protected set { _cities = value; }
        }
    }
}
