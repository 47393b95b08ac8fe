/*
 * A town that belongs to one city through the required CityId, with an optional geonameid.
 */
namespace CaldeTec.Core.Domain.Directory
{
    public class Town : BaseEntity
    {
        public int CityId { get; set; }
        public string TownName { get; set; }
        public string TownCode { get; set; }
        public int? geonameid { get; set; }

        public virtual City City { get; set; }
    }
}
