using System.Security.Claims;

namespace ReportTMS.Helpers
{
    /// <summary>
    /// Report operations a view can check; each is a report key of AuthorizeReport.
    /// </summary>
    public enum Operation
    {
        ViewTransportVehicleClearanceReport
    }

    public enum PermissionType
    {
        Report
    }

    public static class PermissionExtensions
    {
        /// <summary>
        /// Whether the user may do the operation: a report operation is the user's right to its
        /// report.
        /// </summary>
        public static bool HavePermission(this ClaimsPrincipal user, Operation operation, PermissionType permissionType)
        {
            switch (operation)
            {
                case Operation.ViewTransportVehicleClearanceReport:
                    return AuthHelper.AuthorizeReport("VehicleClearance", user);
                default:
                    return false;
            }
        }
    }
}
