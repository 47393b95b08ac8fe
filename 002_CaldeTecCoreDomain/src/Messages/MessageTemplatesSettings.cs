using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Domain.Messages
{
    /// <summary>
    /// Message template settings: token replacement and the header and footer around every message.
    /// </summary>
    public class MessageTemplatesSettings : ISettings
    {
        public bool CaseInvariantReplacement { get; set; }
        public string Color1 { get; set; }
        public string Color2 { get; set; }
        public string Color3 { get; set; }
        public string MessageHeader { get; set; }
        public string MessageFooter { get; set; }
    }
}
