namespace ReportTMS.Models.Auth
{
    /// <summary>
    /// A role of the signed-in user; Name becomes a role claim.
    /// </summary>
    public class RoleModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
