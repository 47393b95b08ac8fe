using System.Collections.Generic;

namespace ReportTMS.Models.ReportManagement
{
    /// <summary>
    /// The report x role matrix of the Acl page.
    /// </summary>
    public class ReportRoleMappingModel
    {
        public IList<UserRoleRecordModel> AvailableUserRoles { get; set; }
        public IList<ReportRecordModel> AvailableReports { get; set; }
        public IList<ReportUserRoleMappingRecordModel> ReportUserRoleMappings { get; set; }
    }

    /// <summary>
    /// A ReportRoleMapping row.
    /// </summary>
    public class ReportUserRoleMappingRecordModel
    {
        public int Report_Id { get; set; }
        public int UserRole_Id { get; set; }
    }

    /// <summary>
    /// A Report row; Name is the report key the controllers check.
    /// </summary>
    public class ReportRecordModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
    }

    /// <summary>
    /// A UserRole row.
    /// </summary>
    public class UserRoleRecordModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string SystemName { get; set; }
        public bool Active { get; set; }
    }
}
