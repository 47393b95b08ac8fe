/*
 * Filter model for a current account's transaction list, with an optional type, description text
 * and date range, plus the options for the type dropdown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.Accounting
{
    public class CurrentAccountTransactionListModel : BaseAppModel
    {
        #region Ctor
        
        public CurrentAccountTransactionListModel()
        {
            // Makes sure the type dropdown list exists, empty, so a view can render it before any
            // options are added.
            if (this.AvailableCurrentAccountTransactionTypeList == null)
            {
                this.AvailableCurrentAccountTransactionTypeList = new List<SelectListItem>();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// TypeId is nullable, so an unselected type binds as null rather than 0.
        /// </summary>
        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.Type")]
        public int? TypeId { get; set; }

        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.Description")]
        public string TransactionDescription { get; set; }

        /// <summary>
        /// Both date bounds are nullable and use the nullable date editor, so an empty input binds
        /// as null instead of DateTime.MinValue.
        /// </summary>
        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.StartDate")]
        public DateTime? SearchDateFrom { get; set; }

        [UIHint("DateNullable")]
        [AppResourceDisplayName("Web.CurrentAccountTransaction.Fields.EndDate")]
        public DateTime? SearchDateTo { get; set; }

        #endregion

        #region Helper

        public List<SelectListItem> AvailableCurrentAccountTransactionTypeList { get; set; }

        #endregion
    }
}
