-- The days among the last dayCount days (today excluded) on which an active vehicle of the
-- user company had no transport order and no out-of-service entry (TransportVehicleController
-- .NonWorkedVehicles); one row per vehicle and day, as NonWorkedVehicleModel.
DROP PROCEDURE IF EXISTS SP_CheckNonWorkedVehicles;
CREATE PROCEDURE SP_CheckNonWorkedVehicles(IN UserId INT, IN dayCount INT)
BEGIN
    WITH RECURSIVE days (k) AS (SELECT 1 UNION ALL SELECT k + 1 FROM days WHERE k < dayCount)
    SELECT CAST(CURDATE() - INTERVAL days.k DAY AS DATETIME) AS NonWorkedDay, v.Id AS VehicleId, v.VehiclePlateNumber AS PlateNumber
    FROM days
    JOIN TransportVehicle v ON v.IsDeleted = 0 AND v.IsActive = 1
    JOIN `User` u ON u.Id = UserId AND (u.CompanyId IS NULL OR u.CompanyId = v.CompanyId)
    WHERE dayCount > 0
      AND (v.VehicleEntryDate IS NULL OR DATE(v.VehicleEntryDate) <= CURDATE() - INTERVAL days.k DAY)
      AND (v.VehicleLeaveDate IS NULL OR DATE(v.VehicleLeaveDate) >= CURDATE() - INTERVAL days.k DAY)
      AND NOT EXISTS (SELECT 1 FROM TransportOrderVehicle ov JOIN TransportOrder o ON o.Id = ov.TransportOrderId AND o.IsDeleted = 0
                      WHERE ov.TransportVehicleId = v.Id AND ov.IsDeleted = 0
                        AND DATE(o.TransportOrderDate) = CURDATE() - INTERVAL days.k DAY)
      AND NOT EXISTS (SELECT 1 FROM TransportVehicleDailyOutOfService s
                      WHERE s.TransportVehicleId = v.Id AND DATE(s.NonWorkingDate) = CURDATE() - INTERVAL days.k DAY)
    ORDER BY NonWorkedDay DESC, v.VehiclePlateNumber;
END
