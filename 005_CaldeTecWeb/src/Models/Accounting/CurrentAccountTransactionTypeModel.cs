/*
 * View model for a current account transaction type, with the same shape as the status model: a
 * name, audit fields and the creating user's model.
 */
using System;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Models.Accounting
{
    #region Current Account Transaction Type
    public class CurrentAccountTransactionTypeModel : BaseAppEntityModel
    {
        #region Ctor
        
        public CurrentAccountTransactionTypeModel()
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
        /// Null unless assigned, because the empty constructor does not create it and CreatedUserId
        /// does not populate it.
        /// </summary>
        public UserModel CreatedUser { get; set; }
        #endregion
    }
    #endregion
}
