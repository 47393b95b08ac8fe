-- Formula parameter: the kilometre bonus of a vehicle for the period
-- (FormulaParameterService.CalculateKilometerBonus): the portion amount of the highest band
-- of a bonus (for the vehicle type and category, not expired) that holds the waybill
-- kilometres the vehicle drove, for the material product group and the city when given.
DROP FUNCTION IF EXISTS PRM_KM_BONUS;
CREATE FUNCTION PRM_KM_BONUS(transportVehicleId INT, dateFrom DATETIME, dateTo DATETIME, materialProductGroupId INT, cityId INT) RETURNS DECIMAL(18,2)
READS SQL DATA
BEGIN
    DECLARE v_km DECIMAL(18,4) DEFAULT (
        SELECT COALESCE(SUM(COALESCE(w.VehicleReturnKM - w.VehicleLeaveKM, 0)), 0)
        FROM TransportOrder o
        JOIN TransportOrderVehicle ov ON ov.TransportOrderId = o.Id AND ov.IsDeleted = 0
         AND (transportVehicleId IS NULL OR ov.TransportVehicleId = transportVehicleId)
        JOIN TransportOrderWaybill w ON w.TransportOrderVehicleId = ov.Id AND w.IsDeleted = 0
        WHERE o.IsDeleted = 0 AND o.TransportOrderDate >= DATE(dateFrom) AND o.TransportOrderDate < DATE(dateTo) + INTERVAL 1 DAY);
    IF v_km <= 0 THEN
        RETURN 0;
    END IF;
    RETURN COALESCE((SELECT a.PortionAmount FROM BonusAmount a
        JOIN BonusDetail d ON d.Id = a.BonusDetailId AND d.IsDeleted = 0
        LEFT JOIN TransportVehicle v ON v.Id = transportVehicleId
        WHERE a.IsDeleted = 0 AND (a.ExpireDate IS NULL OR DATE(a.ExpireDate) >= DATE(dateTo))
          AND (a.PortionLowerBound IS NULL OR a.PortionLowerBound <= v_km)
          AND (a.PortionUpperBound IS NULL OR a.PortionUpperBound >= v_km)
          AND (materialProductGroupId IS NULL OR a.MaterialProductGroupId IS NULL OR a.MaterialProductGroupId = materialProductGroupId)
          AND (cityId IS NULL OR a.CityId IS NULL OR a.CityId = cityId)
          AND (v.Id IS NULL OR d.TransportVehicleTypeId = v.TransportVehicleTypeId)
          AND (v.Id IS NULL OR d.TransportVehicleCategoryId IS NULL OR d.TransportVehicleCategoryId = v.TransportVehicleCategoryId)
        ORDER BY a.PortionLowerBound DESC, a.Id DESC LIMIT 1), 0);
END
