/*
 * Carries one file attached to a transport request between controller and views, pairing each id
 * the form can post with a display string resolved for it, such as the uploader's or deleter's
 * full name and the file type name. The Validator attribute ties the class to
 * TransportRequestFileValidator through FluentValidation's MVC integration. The constructor gives
 * the file-type dropdown an empty list so it can be filled before rendering.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportRequests;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.TransportRequests
{
    [Validator(typeof(TransportRequestFileValidator))]
    public class TransportRequestFileModel : BaseAppEntityModel
    {
        /// <summary>
        /// The list starts empty rather than null, so a view can enumerate it even when nothing has
        /// been added.
        /// </summary>
        public TransportRequestFileModel()
        {
            AvailableTransportRequestFileTypes = new List<SelectListItem>();
        }

        public int TransportRequestId { get; set; }

        /// <summary>
        /// DocumentId is nullable and shares its display resource key with DocumentUrl. UIHint
        /// makes MVC use the view template named Document to render it.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Files.Fields.Document")]
        [UIHint("Document")]
        public int? DocumentId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Files.Fields.Document")]
        public string DocumentUrl { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Files.Fields.User")]
        public int UserId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Files.Fields.User")]
        public string UserFullName { get; set; }

        /// <summary>
        /// Nullable, so the file type can be left unset. TransportRequestFileTypeName shares its
        /// resource key and holds the text shown for the chosen type.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequests.Files.Fields.TransportRequestFileType")]
        public int? TransportRequestFileTypeId { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Files.Fields.TransportRequestFileType")]
        public string TransportRequestFileTypeName { get; set; }
        public bool IsOfferTemplate { get; set; }

        [AppResourceDisplayName("Web.TransportRequests.Files.Fields.Description")]
        public string Description { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UploadedOn")]
        public DateTime UploadedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.DeletedDate")]
        public DateTime? DeletedDate { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.DeletedByUser")]
        public int? DeletedByUserId { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.DeletedByUser")]
        public string DeletedByUserFullName { get; set; }

        public string iconPath { get; set; }

        public IList<SelectListItem> AvailableTransportRequestFileTypes { get; set; }
    }
}
