/*
 * Links one dashboard panel to one user, storing both foreign key ids beside their navigation
 * properties and a creation stamp.
 */
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.Dashboard
{
    public class DashboardPanelUser : BaseEntity
    {
        public int DashboardPanelId { get; set; }
        public int UserId { get; set; }
        public DateTime CreatedOn { get; set; }

        public virtual DashboardPanel DashboardPanel { get; set; }
        public virtual User User { get; set; }
    }
}
