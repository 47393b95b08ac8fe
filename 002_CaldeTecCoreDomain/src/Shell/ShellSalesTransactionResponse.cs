/*
 * Defines the response of a sales transaction query. It carries a process result string, a
 * transaction count and a list of ShellSalesTransactionInfo rows. Each row holds customer,
 * department, card, plate, outlet, fuel, volume, price, total, VAT and invoice fields.
 */
using System;
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.Shell
{
    public class ShellSalesTransactionResponse
    {
        public string ProcessResult { get; set; }
        /// <summary>
        /// Held apart from the list, and nothing here keeps it equal to
        /// ListOfSalesTransaction.Count.
        /// </summary>
        public int CountOfSalesTransaction { get; set; }
        public IList<ShellSalesTransactionInfo> ListOfSalesTransaction { get; set; }
    }
    public class ShellSalesTransactionInfo
    {
        public string Sales_type { get; set; }
        public string Customer_code { get; set; }
        public string Customer_name { get; set; }
        public string Department_code { get; set; }
        public string Department_name { get; set; }
        public string Card_no { get; set; }
        public string Plate_cd { get; set; }
        public string Viu_type { get; set; }
        /// <summary>
        /// Non-nullable, so a missing value leaves DateTime.MinValue.
        /// </summary>
        public DateTime Transaction_date { get; set; }
        public string Retail_outlet_code { get; set; }
        public string Retail_outlet_name { get; set; }
        public string Rtl_otlt_province { get; set; }
        public string Fuel_name { get; set; }
        public string Group_code { get; set; }
        public decimal Vehicle_km { get; set; }
        public decimal Unit_price { get; set; }
        public decimal Volume { get; set; }
        public decimal Sales_total_amount { get; set; }
        public decimal Sales_vat_amount { get; set; }
        public string Invoice_no { get; set; }
        public string Customer_Reference { get; set; }
        /// <summary>
        /// A decimal, while Customer_Reference is a string.
        /// </summary>
        public decimal Shell_Reference { get; set; }
    }
}
