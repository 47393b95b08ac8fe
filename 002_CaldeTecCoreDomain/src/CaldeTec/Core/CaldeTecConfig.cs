using CaldeTec.Core.Domain.Companies;

namespace CaldeTec.Core
{
    /// <summary>
    /// Configuration of this installation
    /// </summary>
    public static class CaldeTecConfig
    {
        /// <summary>
        /// The company (tenant) that this installation runs for; its friendly name is the company's safe name
        /// </summary>
        public static readonly Companies TenantKod = Companies.Flo;
    }
}
