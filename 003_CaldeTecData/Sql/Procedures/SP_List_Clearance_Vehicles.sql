-- The ids of the vehicles of the orders of a vehicle clearance
-- (TransportVehicleClearanceService.GetVehicles), as SP_Prepare_Clearance took them.
DROP PROCEDURE IF EXISTS SP_List_Clearance_Vehicles;
CREATE PROCEDURE SP_List_Clearance_Vehicles(IN vehicleClearanceId INT)
BEGIN
    SELECT DISTINCT ov.TransportVehicleId
    FROM TransportVehicleClearanceTransportOrdersMapping m
    JOIN TransportVehicleClearance c ON c.Id = m.TransportVehicleClearance_Id
    JOIN TransportOrderVehicle ov ON ov.TransportOrderId = m.TransportOrder_Id AND ov.IsDeleted = 0
    WHERE m.TransportVehicleClearance_Id = vehicleClearanceId
      AND (c.TransportVehicleId IS NULL OR ov.TransportVehicleId = c.TransportVehicleId)
    ORDER BY ov.TransportVehicleId;
END
