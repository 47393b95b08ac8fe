using CaldeTec.Core;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.TransportOrders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.Customers
{
    /// <summary>
    /// Besides create, update and delete, this service approves, re-runs, resets and calculates
    /// clearances by clearance id.
    /// </summary>
    public interface ICustomerClearanceService
    {
        void InsertCustomerClearance(CustomerClearance customerClearance);

        void UpdateCustomerClearance(CustomerClearance customerClearance);

        /// <summary>
        /// isHardDelete defaults to false, so a hard delete must be passed explicitly.
        /// </summary>
        void DeleteCustomerClearance(CustomerClearance customerClearance, bool isHardDelete = false);

        CustomerClearance GetCustomerClearanceById(int customerClearanceId);

        /// <summary>
        /// Takes both a single warehouseId and a warehouseIds list. isApproved and getAutoDelete
        /// are nullable, but showDeleted is not. Paging defaults to index 0 and size int.MaxValue.
        /// </summary>
        IPagedList<CustomerClearance> GetCustomerClearances(
            int? companyId = null,
            int? customerId = null,
            int? warehouseId = null,
            bool showDeleted = false,
            bool? isApproved = null,
            DateTime? clearanceDateFrom = null,
            DateTime? clearanceDateTo = null,
            DateTime? searchApprovedDate = null,
            IList<int> warehouseIds = null,
            bool? getAutoDelete = null,
            int pageIndex = 0, int pageSize = int.MaxValue
            );

        /// <summary>
        /// Returns an IList of details for one clearance id, not a paged list.
        /// </summary>
        IList<CustomerClearanceDetails> GetCustomerClearanceDetails(int customerClearanceId);

        /// <summary>
        /// Approve Customer Clearances
        /// </summary>
        /// <returns>Returns the count</returns>
        int ApproveCustomerClearances(int[] customerClearanceIds, int currentUserId);

        /// <summary>
        /// Re run a customer clearance
        /// </summary>
        void ReRun(int customerClearanceId);

        /// <summary>
        /// If a clearance has created that clearance amount should set as 0
        /// </summary>
        void ResetClearance(int customerClearanceId);

        /// <summary>
        /// This process will:
        /// If clearance is not yet approved or cleared
        /// Put "0" as count
        /// Then, for all transport orders that are in the warehouse and have not been processed for clearance
        /// (CLEARANCE_REPORT_CREATED_USER_ID == NULL)
        /// persist information from rate card into these transport order
        /// (fill CLEARANCE_REPORT_RATE_CARD_ID and CLEARANCE_REPORT_RATE_CARD_PRICE for all Transport Orders)
        /// Get count for this clearance and fill the field CLEARANCE_REPORT_PRICE
        /// Fill ILEMLIST_UNIT_COUNT_READONLY in the clearance accordingly (for all transport orders)
        /// and fill also the field CLEARANCE_REPORT_PRICE for every Transport order
        /// </summary>
        string CalculateClearance(int customerClearanceId);

        /// <summary>
        /// Check if Transport Orders has a Vehicle assigned or not
        /// </summary>
        List<TransportOrder> CheckClearanceHasVehicleAssignedTransportOrders(int customerClearanceId);
    }
}
