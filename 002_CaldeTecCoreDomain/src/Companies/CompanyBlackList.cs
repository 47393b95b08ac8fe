/*
 * Records that one company, through one of its users, has blocked another company, and optionally
 * a specific user of that company. Each entry has a creation time and a description.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Companies
{
    public class CompanyBlackList : BaseEntity
    {
        public int BlockingCompanyId { get; set; }
        public int BlockingUserId { get; set; }
        public int BlockedCompanyId { get; set; }
        public int? BlockedUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public string Description { get; set; }


        public virtual Company BlockingCompany { get; set; }
        public virtual User BlockingUser { get; set; }
        public virtual Company BlockedCompany { get; set; }
        public virtual User BlockedUser { get; set; }

    }
}
