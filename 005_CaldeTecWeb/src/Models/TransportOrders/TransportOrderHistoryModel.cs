/*
 * Shows one entry of a transport order's status history: the order, the status id with its display
 * name, when the status changed, and the id and full name of the user who made the change.
 */
using System;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Core;
using FluentValidation.Attributes;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.TransportOrders;
using System.Web.Mvc;
using CaldeTec.Web.Framework;

namespace CaldeTec.Web.Models.TransportOrders
{
    public partial class TransportOrderHistoryModel : BaseAppEntityModel
    {
        public int TransportOrderId { get; set; }

        public int TransportOrderStatusId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.TransportOrderStatus")]
        public string TransportOrderStatusName { get; set; }

        /// <summary>
        /// The change date is nullable, so an entry can carry no date at all.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.History.Fields.TransportOrderStatusChangeDate")]
        public DateTime? TransportOrderStatusChangeDate { get; set; }

        public int UserId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.History.Fields.User")]
        public string UserFullName { get; set; }
    }
}
