/*
 * Static key strings. Each property returns its own name as text, so callers can reference these
 * keys without typing the literal.
 */
namespace CaldeTec.Core.Domain.Companies
{
    public static class SystemCompanyAttributeNames
    {
        public static string ShellSalesTransactionUserId => "ShellSalesTransactionUserId";
        public static string ShellSalesTransactionPassword => "ShellSalesTransactionPassword";
        public static string ShellSalesTransactionCustomerCode => "ShellSalesTransactionCustomerCode";
        public static string ShellSalesTransactionBranchCode => "ShellSalesTransactionBranchCode";
    }
}
