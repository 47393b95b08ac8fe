-- Clears the calculated settlement of a customer clearance (CustomerClearanceService
-- .ResetClearance): its orders are released and its transfer count and amount go back to zero.
DROP PROCEDURE IF EXISTS SP_Reset_Clearance;
CREATE PROCEDURE SP_Reset_Clearance(IN customerClearanceId INT)
BEGIN
    DELETE m FROM CustomerClearanceTransportOrder m WHERE m.CustomerClearance_Id = customerClearanceId;
    UPDATE CustomerClearance c SET c.TotalTransferCount = 0, c.TotalClearanceAmount = 0 WHERE c.Id = customerClearanceId;
END
