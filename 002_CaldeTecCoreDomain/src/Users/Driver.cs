/*
 * Entity holding driver details for one user: gender, birth date, registry and licence data, dated
 * certificates, and check-in and release dates. It also keeps audit stamps linked to the creating
 * and last updating users.
 */
using CaldeTec.Core.Domain.Common;
using System;

namespace CaldeTec.Core.Domain.Users
{
    public class Driver : BaseEntity
    {
        public int UserId { get; set; }
        public int GenderId { get; set; }
        /// <summary>
        /// Gender has no column of its own; it casts GenderId both ways, so an undefined id reads
        /// back as an unnamed enum value.
        /// </summary>
        public Gender Gender
        {
            get
            {
                return (Gender)this.GenderId;
            }
            set
            {
                this.GenderId = (int)value;
            }
        }
        public DateTime? Birthdate { get; set; }
        public string RegistryNumber { get; set; }
        public string LicenceNumber { get; set; }
        public string LicenceType { get; set; }
        public string SRCType { get; set; }
        public DateTime? SRCDate { get; set; }
        public DateTime? PsychotechniqueDate { get; set; }
        public DateTime? PsychotechniqueEndDate { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public DateTime? DriverCheckInDate { get; set; }
        public DateTime? DriverReleaseDate { get; set; }


        /// <summary>
        /// Three navigations target User: the driver's own account through UserId and the two audit
        /// users.
        /// </summary>
        public virtual User User { get; set; }
        public virtual User CreatedByUser { get; set; }
        public virtual User LastUpdatedByUser { get; set; }


    }
}
