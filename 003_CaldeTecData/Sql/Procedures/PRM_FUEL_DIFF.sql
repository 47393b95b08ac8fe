-- Formula parameter: the fuel difference of a vehicle for the period
-- (FormulaParameterService.CalculateFuelDifference): the fuel its waybill kilometres need at its
-- consumption rate (litres per 100 km; the vehicle rate, else the rate of its type and category)
-- less the fuel it bought, at the average price it paid (else the last unit price). Positive
-- when it bought less than it needed.
DROP FUNCTION IF EXISTS PRM_FUEL_DIFF;
CREATE FUNCTION PRM_FUEL_DIFF(transportVehicleId INT, dateFrom DATETIME, dateTo DATETIME) RETURNS DECIMAL(18,2)
READS SQL DATA
BEGIN
    DECLARE v_km DECIMAL(18,4) DEFAULT (
        SELECT COALESCE(SUM(COALESCE(w.VehicleReturnKM - w.VehicleLeaveKM, 0)), 0)
        FROM TransportOrder o
        JOIN TransportOrderVehicle ov ON ov.TransportOrderId = o.Id AND ov.IsDeleted = 0 AND ov.TransportVehicleId = transportVehicleId
        JOIN TransportOrderWaybill w ON w.TransportOrderVehicleId = ov.Id AND w.IsDeleted = 0
        WHERE o.IsDeleted = 0 AND o.TransportOrderDate >= DATE(dateFrom) AND o.TransportOrderDate < DATE(dateTo) + INTERVAL 1 DAY);
    DECLARE v_rate DECIMAL(18,4) DEFAULT (
        SELECT r.ConsumptionRate FROM FuelConsumptionRate r JOIN TransportVehicle v ON v.Id = transportVehicleId
        WHERE r.IsDeleted = 0 AND (r.TransportVehicleId = v.Id OR (r.TransportVehicleId IS NULL
              AND r.TransportVehicleTypeId = v.TransportVehicleTypeId AND r.TransportVehicleCategoryId = v.TransportVehicleCategoryId))
        ORDER BY r.TransportVehicleId IS NULL, r.Id DESC LIMIT 1);
    DECLARE v_volume DECIMAL(18,4);
    DECLARE v_amount DECIMAL(18,4);
    SELECT COALESCE(SUM(p.Volume), 0), COALESCE(SUM(p.TotalAmount), 0) INTO v_volume, v_amount
    FROM FuelPurchase p
    WHERE p.TransportVehicleId = transportVehicleId AND p.IsDeleted = 0
      AND p.TransactionDate >= DATE(dateFrom) AND p.TransactionDate < DATE(dateTo) + INTERVAL 1 DAY;
    RETURN ROUND((v_km * COALESCE(v_rate, 0) / 100 - v_volume)
        * COALESCE(IF(v_volume > 0, v_amount / v_volume, NULL),
                   (SELECT u.UnitPrice FROM FuelUnitPrice u WHERE u.IsDeleted = 0 AND DATE(u.PriceDate) <= DATE(dateTo)
                    ORDER BY u.PriceDate DESC, u.Id DESC LIMIT 1), 0), 2);
END
