/*
 * Holds the fixed namespace URI, element prefix and element names used to build the
 * sales-transaction SOAP request and to find its result element in the reply; each property
 * returns a constant string on every get.
 */
namespace CaldeTec.Services.Shell
{
    public static class CustomerSalesTransactionNodeAttributes
    {
        /// <summary>
        /// Namespace URI that every element added to the request body is created in and that the
        /// reply's result element is looked up under; it must match the tts declaration in the
        /// service's envelope wrapper.
        /// </summary>
        public static string XMLNS
        {
            get { return "https://tts.turkiyeshell.com"; }
        }
    }

    public static class CustomerSalesTransactionNodeNames
    {
        public static string Prefix
        {
            get { return "tts"; }
        }

        public static string GetCustomerSalesTransaction
        {
            get { return "GetCustomerSalesTransaction"; }
        }

        public static string CUSTCODE
        {
            get { return "cust_code"; }
        }

        public static string USERID
        {
            get { return "user_id"; }
        }

        public static string PASSWORD
        {
            get { return "password"; }
        }

        public static string BRANCHCODE
        {
            get { return "branch_code"; }
        }

        public static string REPORTSTARTDATE
        {
            get { return "report_start_dt"; }
        }

        public static string REPORTENDDATE
        {
            get { return "report_end_dt"; }
        }

        public static string PLATE
        {
            get { return "plate_code"; }
        }

        public static string GetCustomerSalesTransactionResult
        {
            get { return "GetCustomerSalesTransactionResult"; }
        }
    }
}
