-- The details of a customer clearance (CustomerClearanceService.GetCustomerClearanceDetails), a
-- table valued function on SQL Server: one row per order of the clearance with the columns of
-- CustomerClearanceDetails, as SP_Prepare_Customer_Clearance_Detail computes them.
DROP PROCEDURE IF EXISTS ListCustomerClearanceDetail;
CREATE PROCEDURE ListCustomerClearanceDetail(IN customerClearanceId INT)
BEGIN
    CALL SP_Prepare_Customer_Clearance_Detail(customerClearanceId);
    SELECT * FROM tmp_ccd ORDER BY TransportOrderDate, Id;
    DROP TEMPORARY TABLE tmp_ccd;
END
