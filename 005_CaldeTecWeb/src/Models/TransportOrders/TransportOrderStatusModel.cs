/*
 * Describes one transport order status for views, and FluentValidation's Validator attribute binds
 * it to TransportOrderStatusValidator for model validation. The boolean flags are independent
 * properties, so any combination can be set at once. DisplayOrder is a plain int with no range
 * declared.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportOrders;
using System.Web;

namespace CaldeTec.Web.Models.TransportOrders
{
    [Validator(typeof(TransportOrderStatusValidator))]
    public class TransportOrderStatusModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.TransportOrder.Status.Fields.TransportOrderStatusDescription")]
        public string TransportOrderStatusDescription { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDefaultStatus")]
        public bool IsDefaultStatus { get; set; }

        [AppResourceDisplayName("Web.TransportOrder.Status.Fields.IsVehicleAssigned")]
        public bool IsVehicleAssigned { get; set; }

        [AppResourceDisplayName("Web.TransportOrder.Status.Fields.IsFinalized")]
        public bool IsFinalized { get; set; }

        [AppResourceDisplayName("Web.TransportOrder.Status.Fields.IsClosed")]
        public bool IsClosed { get; set; }

        [AppResourceDisplayName("Web.TransportOrder.Status.Fields.IsCancelled")]
        public bool IsCancelled { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsActive")]
        public bool IsActive { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsStandart")]
        public bool IsStandart { get; set; }

        [AppResourceDisplayName("Web.TransportOrder.Status.Fields.IsMoving")]
        public bool IsMoving { get; set; }

        /// <summary>
        /// IsEditable has no display attribute, unlike the other fields, so it carries no label
        /// key. It stays false unless a caller sets it.
        /// </summary>
        public bool IsEditable { get; set; }
    }
}
