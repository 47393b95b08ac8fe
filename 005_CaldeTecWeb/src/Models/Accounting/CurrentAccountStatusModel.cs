/*
 * View model for a current account status record, holding a name, audit fields and the creating
 * user's model.
 */
using System;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Models.Accounting
{
    #region Current Account Status
    public class CurrentAccountStatusModel : BaseAppEntityModel
    {
        #region Ctor
        
        public CurrentAccountStatusModel()
        {
        }
        #endregion

        #region Properties
        public string Name { get; set; }
        public int CreatedUserId { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        #endregion

        #region Navigation Properties
        /// <summary>
        /// The constructor leaves CreatedUser null, and setting CreatedUserId does not fill it.
        /// </summary>
        public UserModel CreatedUser { get; set; }
        #endregion
    }
    #endregion
}
