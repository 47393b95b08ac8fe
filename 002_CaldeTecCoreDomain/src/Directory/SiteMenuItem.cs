/*
 * Models a navigation menu tree. Each item may point to a parent through ParentId and
 * ParentMenuItem, holds its children in ChildMenuItems and lists its attached permission records.
 * Route data is kept as controller, action, route values and a URL string.
 */
using CaldeTec.Core.Domain.Security;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Directory
{
    public class SiteMenuItem : BaseEntity
    {
        private ICollection<SiteMenuItem> _childMenuItems;
        private ICollection<PermissionRecord> _permissionRecords;

        public int? ParentId { get; set; }
        public string SystemName { get; set; }
        public string AppResource { get; set; }
        public string ControllerName { get; set; }
        public string ActionName { get; set; }
        public string RouteValues { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
        public string IconCssClass { get; set; }
        public bool Visible { get; set; }
        public string BackgroundCssClass { get; set; }
        public int DisplayOrder { get; set; }

        public virtual SiteMenuItem ParentMenuItem { get; set; }

        public virtual ICollection<SiteMenuItem> ChildMenuItems
        {
            // Both collection getters build and cache an empty list on first access, so walking an
            // item with no children gives an empty list rather than null.
            get { return _childMenuItems ?? (_childMenuItems = new List<SiteMenuItem>()); }
            protected set { _childMenuItems = value; }
        }

        public virtual ICollection<PermissionRecord> PermissionRecords
        {
            get { return _permissionRecords ?? (_permissionRecords = new List<PermissionRecord>()); }
            protected set { _permissionRecords = value; }
        }
    }
}
