/*
 * Two classes describe a waybill type with the same fields: name, default and deleted flags,
 * creator, creation date, last updater and update date. WaybillTypeListModel derives from
 * BaseAppModel while WaybillTypeModel derives from BaseAppEntityModel, so a change to one property
 * set must be repeated in the other to keep them matching. Neither class has a Validator
 * attribute.
 */
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using System;
using System.Web;

namespace CaldeTec.Web.Models.Waybills
{
    /// <summary>
    /// Mirrors WaybillTypeModel field for field, but uses the other base class.
    /// </summary>
    public class WaybillTypeListModel : BaseAppModel
    {
        [AppResourceDisplayName("Web.WaybillTypes.Fields.WaybillTypeName")]
        public string WaybillTypeName { get; set; }

        [AppResourceDisplayName("Web.WaybillTypes.Fields.IsDefault")]
        public bool IsDefault { get; set; }

        /// <summary>
        /// No display-name attribute, unlike the flags around it.
        /// </summary>
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Creator id and full name share one display-name key, so both get the same label.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        [AppResourceDisplayName("web.common.fields.createdon")]
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Nullable, so a type never updated carries null for the updater and for UpdatedOn.
        /// </summary>
        [AppResourceDisplayName("Web.TransportOrders.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? UpdatedOn { get; set; }
    }

    /// <summary>
    /// Same properties as WaybillTypeListModel, on the BaseAppEntityModel base.
    /// </summary>
    public class WaybillTypeModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.WaybillTypes.Fields.WaybillTypeName")]
        public string WaybillTypeName { get; set; }

        [AppResourceDisplayName("Web.WaybillTypes.Fields.IsDefault")]
        public bool IsDefault { get; set; }

        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        /// <summary>
        /// Not nullable, so an unbound creation date stays DateTime.MinValue.
        /// </summary>
        [AppResourceDisplayName("web.common.fields.createdon")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.TransportOrders.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.TransportOrders.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? UpdatedOn { get; set; }
    }
}
