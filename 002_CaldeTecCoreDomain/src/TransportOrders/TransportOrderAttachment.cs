/*
 * Describes one document attached to a transport order, optionally tied to one of its vehicles and
 * to a vehicle route, with a status, an uploader and optional deletion and approval stamps. The
 * attachment type is stored as an int and exposed a second time as an enum through a cast.
 */
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Users;
using System;

namespace CaldeTec.Core.Domain.TransportOrders
{
    public class TransportOrderAttachment : BaseEntity
    {
        public int TransportOrderId { get; set; }
        /// <summary>
        /// Nullable, so an attachment can belong to the order without naming a vehicle, yet
        /// TransportOrderVehicleRouteId below is a required int.
        /// </summary>
        public int? TransportOrderVehicleId { get; set; }
        public int TransportOrderVehicleRouteId { get; set; }
        public int TransportOrderAttachmentStatusId { get; set; }
        public int TransportOrderAttachmentTypeId { get; set; }
        public TransportOrderAttachmentType TransportOrderAttachmentType
        {
            // A plain cast with no range check: an id of 99 gives an enum value of 99 even if no
            // named member has it, and the setter writes the number straight back.
            get { return (TransportOrderAttachmentType)this.TransportOrderAttachmentTypeId; }
            set { this.TransportOrderAttachmentTypeId = (int)value; }
        }
        public int DocumentId { get; set; }
        public int UserId { get; set; }
        public string Description { get; set; }
        public DateTime DateOfAttachment { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// DeletedDate and DeletedUserId are nullable and are not set by IsDeleted; the same holds
        /// for the approval pair below.
        /// </summary>
        public DateTime? DeletedDate { get; set; }
        public int? DeletedUserId { get; set; }
        public int? ApprovedByUserId { get; set; }
        public DateTime? ApprovedDate { get; set; }
        
        #region Navigation properties

        public virtual TransportOrder TransportOrder { get; set; }
        public virtual TransportOrderVehicle TransportOrderVehicle { get; set; }
        public virtual TransportOrderVehicleRoute TransportOrderVehicleRoute { get; set; }
        public virtual TransportOrderAttachmentStatus TransportOrderAttachmentStatus { get; set; }
        public virtual Document Document { get; set; }
        public virtual User User { get; set; }
        public virtual User DeletedUser { get; set; }
        public virtual User ApprovedByUser { get; set; }

        #endregion
    }
}
