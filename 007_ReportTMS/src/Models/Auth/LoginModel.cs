namespace ReportTMS.Models.Auth
{
    /// <summary>
    /// The user a sign-in matched.
    /// </summary>
    public class LoginModel
    {
        public int Id { get; set; }
        public string Email { get; set; }
    }
}
