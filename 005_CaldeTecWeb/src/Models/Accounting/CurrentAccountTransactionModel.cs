/*
 * View model for one transaction on a current account, holding its type, amount, description, an
 * optional transport order link, audit fields and navigation models. TypeId drives the color and
 * icon getters, which reuse the current account status palette: a Credit transaction gets the
 * Creditor constants and a Dept transaction gets the Deptor constants. AmountFormatted shows
 * Amount in the current culture's currency format.
 */
using System;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Web.Models.BankAccounts;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Models.Accounting
{
    public class CurrentAccountTransactionModel : BaseAppEntityModel
    {
        #region Properties

        #region Current Account Properties

        [AppResourceDisplayName("Web.Transport.LoadingTypes.Fields.SortOrder")]
        public int CurrentAccountId { get; set; }
        public int TypeId { get; set; }

        /// <summary>
        /// Credit maps to the Creditor color and Dept maps to the Deptor color; any other TypeId
        /// gives null.
        /// </summary>
        public string StatusColorCode
        {
            get
            {
                if (TypeId == (int)CurrentAccountTransactionTypes.Credit)
                    return CurrentAccountStatusColorCodes.Creditor;
                if (TypeId == (int)CurrentAccountTransactionTypes.Dept)
                    return CurrentAccountStatusColorCodes.Deptor;

                return null;
            }
        }
        /// <summary>
        /// Same branching as StatusColorCode but returns icons, so both getters need updating
        /// together.
        /// </summary>
        public string StatusIcon
        {
            get
            {
                if (TypeId == (int)CurrentAccountTransactionTypes.Credit)
                    return CurrentAccountStatusIcons.Creditor;
                if (TypeId == (int)CurrentAccountTransactionTypes.Dept)
                    return CurrentAccountStatusIcons.Deptor;

                return null;
            }
        }

        #endregion

        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.Type")]
        public string TypeName { get; set; }

        /// <summary>
        /// TransportOrderId is nullable, so a transaction may stand without a transport order;
        /// TransportOrderNumber is a separate display string.
        /// </summary>
        public int? TransportOrderId { get; set; }

        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.TransportOrderNumber")]
        public string TransportOrderNumber { get; set; }

        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.Description")]
        public string Description { get; set; }

        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.Amount")]
        public decimal Amount { get; set; }

        /// <summary>
        /// Formatted on each read with the current culture, the same way as TotalAmountFormatted on
        /// the account model.
        /// </summary>
        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.Amount")]
        public string AmountFormatted { get { return string.Format("{0:C}", Amount); } }

        public int CreatedUserId { get; set; }
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.CreatedDate")]
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        #endregion

        #region Navigation Properties
        /// <summary>
        /// No constructor sets these navigation models, so each stays null until assigned and is
        /// not filled from the matching id property.
        /// </summary>
        public virtual CurrentAccountModel CurrentAccount { get; set; }
        public virtual CurrentAccountTransactionTypeModel Type { get; set; }
        public virtual TransportOrderModel TransportOrder { get; set; }
        public virtual UserModel CreatedUser { get; set; }
        #endregion
    }
}
