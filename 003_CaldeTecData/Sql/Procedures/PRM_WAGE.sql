-- Formula parameter: the wage of a vehicle for the period (FormulaParameterService.CalculateWage):
-- the monthly wage of the most specific TransportVehicleWage in force at the end of the period
-- (vehicle, then region, category and type; NULL matches any), for each day of the period a
-- thirtieth. The type and category default to those of the vehicle.
DROP FUNCTION IF EXISTS PRM_WAGE;
CREATE FUNCTION PRM_WAGE(dateFrom DATETIME, dateTo DATETIME, transportVehicleId INT, transportVehicleTypeId INT,
    regionId INT, transportVehicleCategoryId INT) RETURNS DECIMAL(18,2)
READS SQL DATA
BEGIN
    DECLARE v_type INT DEFAULT COALESCE(transportVehicleTypeId, (SELECT v.TransportVehicleTypeId FROM TransportVehicle v WHERE v.Id = transportVehicleId));
    DECLARE v_category INT DEFAULT COALESCE(transportVehicleCategoryId, (SELECT v.TransportVehicleCategoryId FROM TransportVehicle v WHERE v.Id = transportVehicleId));
    DECLARE v_wage DECIMAL(18,4) DEFAULT (
        SELECT w.Wage FROM TransportVehicleWage w
        WHERE w.IsDeleted = 0 AND DATE(w.EffectiveDate) <= DATE(dateTo)
          AND (w.TransportVehicleId IS NULL OR w.TransportVehicleId = transportVehicleId)
          AND (w.RegionId IS NULL OR w.RegionId = regionId)
          AND (w.TransportVehicleCategoryId IS NULL OR w.TransportVehicleCategoryId = v_category)
          AND (w.TransportVehicleTypeId IS NULL OR w.TransportVehicleTypeId = v_type)
        ORDER BY w.TransportVehicleId IS NULL, w.RegionId IS NULL, w.TransportVehicleCategoryId IS NULL,
                 w.TransportVehicleTypeId IS NULL, w.EffectiveDate DESC, w.Id DESC
        LIMIT 1);
    RETURN ROUND(COALESCE(v_wage, 0) * GREATEST(DATEDIFF(dateTo, dateFrom) + 1, 0) / 30, 2);
END
