/*
 * Describes a bonus type with a name, description, deleted flag, creation and update audit data
 * and the creating user as a nested model; the constructor sets nothing beyond the defaults.
 */
using System;

using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Models.Payments
{
    public class BonusTypeModel : BaseAppEntityModel
    {
        public BonusTypeModel()
        {
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsDeleted { get; set; }

        public int CreatedUserId { get; set; }

        public DateTime CreatedOn { get; set; }

        public DateTime? UpdatedOn { get; set; }

        public UserModel CreatedUser { get; set; }
    }
}
