-- Formula parameter: the wage deduction of a vehicle for the period
-- (FormulaParameterService.CalculateWageDeduction): the daily wage (PRM_WAGE of one day) for
-- each day the vehicle was entered out of service.
DROP FUNCTION IF EXISTS PRM_WAGE_CUT;
CREATE FUNCTION PRM_WAGE_CUT(transportVehicleId INT, dateFrom DATETIME, dateTo DATETIME) RETURNS DECIMAL(18,2)
READS SQL DATA
BEGIN
    DECLARE v_days INT DEFAULT (
        SELECT COUNT(DISTINCT DATE(s.NonWorkingDate)) FROM TransportVehicleDailyOutOfService s
        WHERE s.TransportVehicleId = transportVehicleId
          AND s.NonWorkingDate >= DATE(dateFrom) AND s.NonWorkingDate < DATE(dateTo) + INTERVAL 1 DAY);
    RETURN ROUND(v_days * PRM_WAGE(dateTo, dateTo, transportVehicleId, NULL, NULL, NULL), 2);
END
