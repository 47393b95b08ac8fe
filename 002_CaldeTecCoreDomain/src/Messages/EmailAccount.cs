namespace CaldeTec.Core.Domain.Messages
{
    /// <summary>
    /// Mail account that messages are sent from (outgoing SMTP server and its credentials).
    /// </summary>
    public class EmailAccount : BaseEntity
    {
        public string Email { get; set; }
        public string DisplayName { get; set; }
        public string IncomingHost { get; set; }
        public int? IncomingPort { get; set; }
        public string OutgoingHost { get; set; }
        public int? OutgoingPort { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool EnableSsl { get; set; }
        public bool UseDefaultCredentials { get; set; }

        /// <summary>
        /// The address, followed by the display name in brackets when there is one.
        /// </summary>
        public string FriendlyName
        {
            get { return string.IsNullOrWhiteSpace(DisplayName) ? Email : Email + " (" + DisplayName + ")"; }
        }
    }
}
