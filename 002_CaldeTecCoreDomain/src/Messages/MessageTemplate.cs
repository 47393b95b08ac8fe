namespace CaldeTec.Core.Domain.Messages
{
    /// <summary>
    /// Template of a message, found by Name; tokens in Subject and Body are replaced when it is sent.
    /// </summary>
    public class MessageTemplate : BaseEntity
    {
        public string Name { get; set; }
        public string BccEmailAddresses { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public bool IsActive { get; set; }
        public int EmailAccountId { get; set; }
    }
}
