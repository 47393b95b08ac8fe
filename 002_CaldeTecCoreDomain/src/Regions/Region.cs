/*
 * Holds a named place with an address, coordinates, the country, city and town it lies in, and the
 * user who added it. Each id is paired with its virtual navigation property.
 */
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Regions
{
    /// <summary>
    /// Region: a named place with its address and coordinates.
    /// </summary>
    public class Region : BaseEntity
    {
        public string Name { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Latitude and longitude are strings, so no numeric range or format is enforced here.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        /// <summary>
        /// CountryId, CityId and TownId are non-nullable ints, so every region carries all three
        /// ids.
        /// </summary>
        public int CountryId { get; set; }
        public int CityId { get; set; }
        public int TownId { get; set; }
        public int AddedByUserId { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }

        public virtual Country Country { get; set; }
        public virtual City City { get; set; }
        public virtual Town Town { get; set; }
        public virtual User User { get; set; }
    }
}
