/*
 * Holds one history entry of a transport order's UETDS status. The order, the material line and
 * the acting user are kept as id and text pairs, along with the response message. The status is
 * stored once, as UetdsStatusId, and is exposed both as that int and as a UetdsStatusEnum view of
 * it.
 */
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Web;

namespace CaldeTec.Web.Models.TransportOrders
{
    public class TransportOrderUetdsHistoryModel : BaseAppEntityModel
    {
        public int TransportOrderId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.UetdsHistory.Fields.TransportOrderNumber")]
        public string TransportOrderNumber { get; set; }

        public int TransportRequestDestinationMaterialId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.UetdsHistory.Fields.TransportRequestDestinationMaterial")]
        public string TransportRequestDestinationMaterialInfo { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.UetdsHistory.Fields.UetdsStatus")]
        public int UetdsStatusId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.UetdsHistory.Fields.UetdsStatus")]
        public string UetdsStatusName { get; set; }

        public string UetdsStatusCssClass { get; set; }

        /// <summary>
        /// Casts to and from UetdsStatusId without any check, so an id with no matching enum member
        /// still yields an enum value. Setting this property overwrites UetdsStatusId.
        /// </summary>
        public UetdsStatusEnum UetdsStatus
        {
            get { return (UetdsStatusEnum)UetdsStatusId; }
            set { UetdsStatusId = (int)value; }
        }

        [AppResourceDisplayName("Web.TransportOrders.UetdsHistory.Fields.StatusDateTime")]
        public DateTime StatusDateTime { get; set; }

        public int UserId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.UetdsHistory.Fields.UserInfo")]
        public string UserInfo { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.UetdsHistory.Fields.ResponseMessage")]
        public string ResponseMessage { get; set; }
    }
}
