using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Domain.Messages
{
    /// <summary>
    /// Email account settings.
    /// </summary>
    public class EmailAccountSettings : ISettings
    {
        public int DefaultEmailAccountId { get; set; }
    }
}
