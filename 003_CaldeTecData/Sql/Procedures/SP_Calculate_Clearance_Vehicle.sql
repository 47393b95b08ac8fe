-- Calculates the balance of one vehicle in a vehicle clearance
-- (TransportVehicleClearanceService.CalculateVehicleClearance): the formula is the one of the
-- vehicle type and of the destination most of its orders load at, else the default formula; each
-- of its formula parameters (all parameters when it maps none) is computed over the clearance
-- period by the PRM_ function its SqlFunctionName names and stored as a balance detail. The
-- balance amount is their sum, the wage deduction taken off, less the vehicle expenses booked to
-- its account (expense types with IsAccountTransaction) in the period; the fuel it bought is
-- recorded too. Returns OK, or why the vehicle could not be calculated.
DROP PROCEDURE IF EXISTS SP_Calculate_Clearance_Vehicle;
CREATE PROCEDURE SP_Calculate_Clearance_Vehicle(IN vehicleClearanceId INT, IN vehicleId INT)
BEGIN
    DECLARE v_from DATETIME DEFAULT (SELECT c.ClearanceFromDate FROM TransportVehicleClearance c WHERE c.Id = vehicleClearanceId);
    DECLARE v_to DATETIME DEFAULT (SELECT c.ClearanceToDate FROM TransportVehicleClearance c WHERE c.Id = vehicleClearanceId);
    DECLARE v_user INT DEFAULT (SELECT COALESCE(c.UpdatedByUserId, c.CreatedByUserId) FROM TransportVehicleClearance c WHERE c.Id = vehicleClearanceId);
    DECLARE v_plate VARCHAR(100) DEFAULT (SELECT v.VehiclePlateNumber FROM TransportVehicle v WHERE v.Id = vehicleId);
    DECLARE v_type INT DEFAULT (SELECT v.TransportVehicleTypeId FROM TransportVehicle v WHERE v.Id = vehicleId);
    DECLARE v_balance INT DEFAULT (SELECT b.Id FROM TransportVehicleClearanceBalance b
        WHERE b.TransportVehicleClearanceId = vehicleClearanceId AND b.PlateNumber = v_plate AND b.IsDeleted = 0 ORDER BY b.Id LIMIT 1);
    DECLARE v_loading INT DEFAULT (SELECT x.LoadingId FROM (
        SELECT (SELECT d.TransportDestinationId FROM TransportRequestDestination d
                JOIN TransportRequestDestinationType dt ON dt.Id = d.TransportRequestDestinationTypeId AND dt.IsLoadingDestination = 1
                WHERE d.TransportRequestId = o.TransportRequestId AND d.IsDeleted = 0
                ORDER BY d.TransportationRouteSequence, d.Id LIMIT 1) AS LoadingId
        FROM TransportOrder o WHERE o.TransportVehicleClearanceBalanceId = v_balance) x
        WHERE x.LoadingId IS NOT NULL GROUP BY x.LoadingId ORDER BY COUNT(*) DESC, x.LoadingId LIMIT 1);
    DECLARE v_formula INT DEFAULT (SELECT f.Id FROM Formula f
        WHERE f.IsDeleted = 0 AND (f.TransportVehicleTypeId IS NULL OR f.TransportVehicleTypeId = v_type)
          AND (f.TransportDestinationId IS NULL OR f.TransportDestinationId = v_loading)
          AND (f.IsDefault = 1 OR f.TransportVehicleTypeId IS NOT NULL OR f.TransportDestinationId IS NOT NULL)
        ORDER BY f.TransportDestinationId IS NULL, f.TransportVehicleTypeId IS NULL, f.IsDefault DESC, f.Id DESC LIMIT 1);

    IF v_from IS NULL THEN
        SELECT 'Vehicle clearance not found' AS Message;
    ELSEIF v_balance IS NULL THEN
        SELECT CONCAT('Vehicle ', COALESCE(v_plate, vehicleId), ' has no balance: no current account or no order') AS Message;
    ELSEIF v_loading IS NULL THEN
        SELECT CONCAT('Vehicle ', v_plate, ' has no order with a loading destination') AS Message;
    ELSEIF v_formula IS NULL THEN
        SELECT CONCAT('No formula for vehicle ', v_plate) AS Message;
    ELSE
        DELETE d FROM TransportVehicleClearanceBalanceDetail d WHERE d.TransportVehicleClearanceBalanceId = v_balance;

        INSERT INTO TransportVehicleClearanceBalanceDetail (TransportVehicleClearanceBalanceId, FormulaParameterId, RelatedId,
            CalculationDate, CalculatedValue, IsDeleted, CreatedOn, CreatedByUserId, TransportDestinationId)
        SELECT v_balance, x.Id, vehicleId, NOW(), x.Value, 0, NOW(), v_user, v_loading
        FROM (SELECT p.Id, CASE
                  WHEN LOCATE('PRM_WAGE_CUT', UPPER(p.SqlFunctionName)) > 0 THEN PRM_WAGE_CUT(vehicleId, v_from, v_to)
                  WHEN LOCATE('PRM_FUEL_DIFF', UPPER(p.SqlFunctionName)) > 0 THEN PRM_FUEL_DIFF(vehicleId, v_from, v_to)
                  WHEN LOCATE('PRM_TOLL_FEE', UPPER(p.SqlFunctionName)) > 0 THEN PRM_TOLL_FEE(vehicleId, v_from, v_to)
                  WHEN LOCATE('PRM_KM_BONUS', UPPER(p.SqlFunctionName)) > 0 THEN PRM_KM_BONUS(vehicleId, v_from, v_to, NULL, NULL)
                  WHEN LOCATE('PRM_BONUS', UPPER(p.SqlFunctionName)) > 0 THEN PRM_BONUS(vehicleId, v_from, v_to, NULL)
                  WHEN LOCATE('PRM_PROMOTION', UPPER(p.SqlFunctionName)) > 0 THEN PRM_PROMOTION(NULL, v_from, v_to, vehicleId, NULL, NULL, NULL, NULL)
                  WHEN LOCATE('PRM_WAGE', UPPER(p.SqlFunctionName)) > 0 THEN PRM_WAGE(v_from, v_to, vehicleId, NULL, NULL, NULL)
                  END AS Value
              FROM FormulaParameter p
              WHERE p.IsDeleted = 0
                AND (NOT EXISTS (SELECT 1 FROM FormulaParameterMapping fm WHERE fm.Formula_Id = v_formula)
                     OR EXISTS (SELECT 1 FROM FormulaParameterMapping fm WHERE fm.Formula_Id = v_formula AND fm.FormulaParameter_Id = p.Id))) x
        WHERE x.Value IS NOT NULL;

        UPDATE TransportVehicleClearanceBalance b
        SET b.TotalClearanceAmount =
                (SELECT COALESCE(SUM(IF(LOCATE('PRM_WAGE_CUT', UPPER(p.SqlFunctionName)) > 0, -d.CalculatedValue, d.CalculatedValue)), 0)
                 FROM TransportVehicleClearanceBalanceDetail d JOIN FormulaParameter p ON p.Id = d.FormulaParameterId
                 WHERE d.TransportVehicleClearanceBalanceId = b.Id AND d.IsDeleted = 0)
              - (SELECT COALESCE(SUM(e.ExpenseAmount), 0) FROM TransportVehicleExpense e
                 JOIN ExpenseType et ON et.Id = e.ExpenseTypeId AND et.IsAccountTransaction = 1
                 WHERE e.TransportVehicleId = vehicleId AND e.IsDeleted = 0
                   AND e.ExpenseDate >= DATE(v_from) AND e.ExpenseDate < DATE(v_to) + INTERVAL 1 DAY),
            b.TotalFuelPurchased = (SELECT SUM(f.Volume) FROM FuelPurchase f WHERE f.TransportVehicleId = vehicleId AND f.IsDeleted = 0
                                    AND f.TransactionDate >= DATE(v_from) AND f.TransactionDate < DATE(v_to) + INTERVAL 1 DAY),
            b.FuelUnitPrice = (SELECT SUM(f.TotalAmount) / NULLIF(SUM(f.Volume), 0) FROM FuelPurchase f WHERE f.TransportVehicleId = vehicleId
                               AND f.IsDeleted = 0 AND f.TransactionDate >= DATE(v_from) AND f.TransactionDate < DATE(v_to) + INTERVAL 1 DAY),
            b.UpdatedOn = NOW(), b.UpdatedByUserId = v_user
        WHERE b.Id = v_balance;

        UPDATE TransportVehicleClearance c
        SET c.CalculatedVehicle = (SELECT COUNT(DISTINCT d.TransportVehicleClearanceBalanceId) FROM TransportVehicleClearanceBalanceDetail d
                                   JOIN TransportVehicleClearanceBalance b ON b.Id = d.TransportVehicleClearanceBalanceId
                                   WHERE b.TransportVehicleClearanceId = c.Id)
        WHERE c.Id = vehicleClearanceId;
        SELECT 'OK' AS Message;
    END IF;
END
