-- Formula parameter: the toll fees of the orders of a vehicle (all vehicles when NULL) dated in
-- the period (FormulaParameterService.CalculateTollFee, vehicle clearances).
DROP FUNCTION IF EXISTS PRM_TOLL_FEE;
CREATE FUNCTION PRM_TOLL_FEE(transportVehicleId INT, dateFrom DATETIME, dateTo DATETIME) RETURNS DECIMAL(18,2)
READS SQL DATA
BEGIN
    RETURN (SELECT COALESCE(SUM(COALESCE(o.TollFee, 0)), 0)
            FROM TransportOrder o
            JOIN TransportOrderStatus s ON s.Id = o.TransportOrderStatusId AND s.IsCancelled = 0
            JOIN TransportOrderVehicle ov ON ov.TransportOrderId = o.Id AND ov.IsDeleted = 0
             AND (transportVehicleId IS NULL OR ov.TransportVehicleId = transportVehicleId)
            WHERE o.IsDeleted = 0 AND o.TransportOrderDate >= DATE(dateFrom) AND o.TransportOrderDate < DATE(dateTo) + INTERVAL 1 DAY);
END
