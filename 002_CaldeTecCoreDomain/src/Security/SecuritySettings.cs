/*
 * Plain settings object implementing ISettings. It holds switches for SSL on all pages, XSRF
 * protection and a honeypot field, plus the honeypot input name and an encryption key string.
 */
using CaldeTec.Core.Configuration;

namespace CaldeTec.Core.Domain.Security
{
    /// <summary>
    /// Security settings.
    /// </summary>
    public class SecuritySettings : ISettings
    {
        public bool ForceSslForAllPages { get; set; }
        public string EncryptionKey { get; set; }
        public bool EnableXsrfProtectionForPublicStore { get; set; }
        public bool HoneypotEnabled { get; set; }
        public string HoneypotInputName { get; set; }
    }
}
