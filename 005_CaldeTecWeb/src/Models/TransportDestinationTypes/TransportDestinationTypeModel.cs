/*
 * Holds view-model data for transport destination types. A list model carries one name filter for
 * searching. An entity model carries the editable name, three type flags, a deletion flag and
 * audit fields, and the Validator attribute ties it to a FluentValidation validator.
 */
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.TransportDestinationTypes;
using System;

namespace CaldeTec.Web.Models.TransportDestinationTypes
{
    public partial class TransportDestinationTypeListModel : BaseAppModel
    {
        #region Filtering

        /// <summary>
        /// Filter text for the list search. It uses the same display resource key as
        /// DestinationTypeName, so the filter and the field get the same label.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.DestinationTypeName")]
        public string SearchDestinationTypeName { get; set; }

        #endregion
    }

    [Validator(typeof(TransportDestinationTypeModelValidator))]
    public partial class TransportDestinationTypeModel : BaseAppEntityModel
    {
        #region Fields

        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.DestinationTypeName")]
        public string DestinationTypeName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }
        
        /// <summary>
        /// Each user reference is a pair under one resource key: the integer id identifies the user
        /// and the Info string holds the text to show.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserInfo { get; set; }

        /// <summary>
        /// Nullable, unlike CreatedOn and CreatedByUserId, so a record with no update can carry
        /// null. An unset CreatedOn stays at DateTime.MinValue instead.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserInfo { get; set; }

        /// <summary>
        /// IsWarehouse, IsStore and IsRoute are independent booleans, and nothing in this model
        /// stops more than one from being true at once.
        /// </summary>
        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsWarehouse")]
        public bool IsWarehouse { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsStore")]
        public bool IsStore { get; set; }

        [AppResourceDisplayName("Web.TransportDestinationTypes.Fields.IsRoute")]
        public bool IsRoute { get; set; }

        #endregion
    }
}
