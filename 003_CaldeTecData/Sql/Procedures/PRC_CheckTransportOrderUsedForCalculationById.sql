-- Whether a transport order is already in a calculation (TransportOrderService
-- .CheckTransportOrderUsedForCalculation): 1 when a vehicle clearance that is not deleted holds
-- it, 2 when only a customer clearance that is not deleted holds it (the edit page then offers
-- the expenses that are not added to the settlement), 0 otherwise.
DROP PROCEDURE IF EXISTS PRC_CheckTransportOrderUsedForCalculationById;
CREATE PROCEDURE PRC_CheckTransportOrderUsedForCalculationById(IN TransportOrderId INT)
BEGIN
    SELECT CASE
        WHEN EXISTS (SELECT 1 FROM TransportOrder o
                     JOIN TransportVehicleClearanceBalance b ON b.Id = o.TransportVehicleClearanceBalanceId AND b.IsDeleted = 0
                     JOIN TransportVehicleClearance c ON c.Id = b.TransportVehicleClearanceId AND c.IsDeleted = 0
                     WHERE o.Id = TransportOrderId)
          OR EXISTS (SELECT 1 FROM TransportVehicleClearanceTransportOrdersMapping m
                     JOIN TransportVehicleClearance c ON c.Id = m.TransportVehicleClearance_Id AND c.IsDeleted = 0
                     WHERE m.TransportOrder_Id = TransportOrderId) THEN 1
        WHEN EXISTS (SELECT 1 FROM CustomerClearanceTransportOrder m
                     JOIN CustomerClearance c ON c.Id = m.CustomerClearance_Id AND c.IsDeleted = 0
                     WHERE m.TransportOrder_Id = TransportOrderId) THEN 2
        ELSE 0 END AS UsedForCalculation;
END
