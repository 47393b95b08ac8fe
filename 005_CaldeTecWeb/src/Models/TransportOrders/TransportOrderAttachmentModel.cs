/*
 * Describes one attachment of a transport order for viewing and editing: which order, vehicle and
 * route it belongs to, its type and status, the linked document, who attached it and when, and its
 * delete and approval trail. Several ids have a name or text field beside them, so a list can show
 * labels, and the Available lists feed the dropdowns of the edit form.
 * TransportOrderAttachmentStatusModel describes a status with default, approved and rejected
 * flags, and the constructor nests an empty one in each attachment model. Input is checked by
 * TransportOrderAttachmentValidator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Core;
using FluentValidation.Attributes;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Web.Validators.TransportOrders;
using System.Web.Mvc;
using CaldeTec.Web.Framework;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Web.Models.TransportOrderWaybills;

namespace CaldeTec.Web.Models.TransportOrders
{
    [Validator(typeof(TransportOrderAttachmentValidator))]
    public partial class TransportOrderAttachmentModel : BaseAppEntityModel
    {

        /// <summary>
        /// Creates the three option lists and the nested status model up front, so none is null on
        /// a new instance. A view can read the status flags without a null check unless a caller
        /// replaces the nested model with null.
        /// </summary>
        public TransportOrderAttachmentModel()
        {
            AvailableTransportOrderVehicles = new List<SelectListItem>();
            AvailableTransportOrderVehicleRoutes = new List<SelectListItem>();
            AvailableTransportOrderAttachmentTypes = new List<SelectListItem>();
            TransportOrderAttachmentStatusModel = new TransportOrderAttachmentStatusModel();
           
        }

        public int TransportOrderId { get; set; }

        /// <summary>
        /// Vehicle and route ids are nullable, so either can be left unset on an attachment.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.TransportOrderVehicle")]
        public int? TransportOrderVehicleId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.TransportOrderVehicle")]
        public string TransportOrderVehicleName { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.TransportOrderVehicleRoute")]
        public int? TransportOrderVehicleRouteId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.TransportOrderVehicleRoute")]
        public string TransportOrderVehicleRouteInfo { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.TransportOrderAttachmentStatus")]
        public int? TransportOrderAttachmentStatusId { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.TransportOrderAttachmentStatus")]
        public string TransportOrderAttachmentStatusName { get; set; }


        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.TransportOrderAttachmentType")]
        public int? TransportOrderAttachmentTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.TransportOrderAttachmentType")]
        public string TransportOrderAttachmentTypeName { get; set; }

        /// <summary>
        /// Typed view of TransportOrderAttachmentTypeId with no storage of its own. The getter
        /// casts the stored int to the enum, and the setter writes the enum's int back, keeping
        /// null as null both ways. The cast does not check that the number is a defined enum
        /// member, so an id of 99 reads back as enum value 99 with no name.
        /// </summary>
        public TransportOrderAttachmentType? TransportOrderAttachmentType
        {
            get
            {
                return (TransportOrderAttachmentType?)TransportOrderAttachmentTypeId;
            }
            set
            {
                TransportOrderAttachmentTypeId = value != null ? (int?)value : null;
            }
        }

        /// <summary>
        /// DocumentId is rendered and edited with the editor template named Document through
        /// UIHint.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.Document")]
        [UIHint("Document")]
        public int? DocumentId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.Document")]
        public string DocumentUrl { get; set; }

        public int UserId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.UserFullName")]
        public string UserFullName { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.Description")]
        public string Description { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Attachments.Fields.DateOfAttachment")]
        public DateTime DateOfAttachment { get; set; }

        /// <summary>
        /// The attachment date is kept as a DateTime plus two ready-made strings, one formatted and
        /// one relative. This model does not fill either string itself.
        /// </summary>
        public string DateOfAttachmentFormatted { get; set; }
        public String DateOfAttachmentRelativeFormat { get; set; }



        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.DeletedDate")]
        public DateTime?  DeletedDate { get; set; }
        public int? DeletedUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.DeletedByUser")]
        public string DeletedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.ApprovedByUser")]
        public int? ApprovedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.ApprovedByUser")]
        public string ApprovedByUserFullName { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.ApprovedDate")]
        public DateTime? ApprovedDate { get; set; }

        public string iconPath { get; set; }

        public IList<SelectListItem> AvailableTransportOrderVehicles { get; set; }
        public IList<SelectListItem> AvailableTransportOrderVehicleRoutes { get; set; }
        public IList<SelectListItem> AvailableTransportOrderAttachmentTypes { get; set; }

        public TransportOrderAttachmentStatusModel TransportOrderAttachmentStatusModel { get; set; }
    }

    public partial class TransportOrderAttachmentStatusModel : BaseAppEntityModel
    {
        public string StatusDescription { get; set; }
        /// <summary>
        /// A status carries three independent flags for default, approving and rejecting. Nothing
        /// in this class stops more than one of them being true at once.
        /// </summary>
        public bool IsDefaultStatus { get; set; }
        public bool IsApprovedStatus{ get; set; }
        public bool IsRejectedStatus { get; set; }

        public bool IsActive { get; set; }
        public int DisplayOrder { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int CreatedByUserId { get; set; }
        public string CreatedByUserFullName { get; set; }
        public int? LastUpdatedByUserId { get; set; }
        public string LastUpdatedByUserFullName { get; set; }
        

    }
}
