-- Builds the balances of a vehicle clearance anew (TransportVehicleClearanceService.ReRun):
-- releases its former orders, balances and their details; takes the orders of its company dated
-- in its period with an assigned vehicle (of its vehicle, from its loading destination, its
-- warehouses and regions when it names them) that are neither deleted nor cancelled nor in
-- another clearance; opens one balance per vehicle that has a current account on the last day,
-- with its order count, waybill kilometres and out-of-service days, and links the orders to it;
-- records the order and vehicle counts and queues the clearance (ClearanceStatus 0) for
-- SP_Calculate_Clearance_Vehicle. userId 0 stands for no user: the creator is recorded then.
DROP PROCEDURE IF EXISTS SP_Prepare_Clearance;
CREATE PROCEDURE SP_Prepare_Clearance(IN clearanceId INT, IN userId INT)
BEGIN
    DECLARE v_user INT DEFAULT COALESCE(NULLIF(userId, 0), (SELECT c.CreatedByUserId FROM TransportVehicleClearance c WHERE c.Id = clearanceId));
    DECLARE v_currency INT DEFAULT COALESCE(
        (SELECT CAST(s.Value AS INT) FROM Setting s WHERE s.Name = 'currencysettings.primarystorecurrencyid' ORDER BY s.Id LIMIT 1),
        (SELECT MIN(cu.Id) FROM Currency cu));

    UPDATE TransportOrder o JOIN TransportVehicleClearanceBalance b ON b.Id = o.TransportVehicleClearanceBalanceId
    SET o.TransportVehicleClearanceBalanceId = NULL
    WHERE b.TransportVehicleClearanceId = clearanceId;
    DELETE d FROM TransportVehicleClearanceBalanceDetail d
    JOIN TransportVehicleClearanceBalance b ON b.Id = d.TransportVehicleClearanceBalanceId
    WHERE b.TransportVehicleClearanceId = clearanceId;
    DELETE b FROM TransportVehicleClearanceBalance b WHERE b.TransportVehicleClearanceId = clearanceId;
    DELETE m FROM TransportVehicleClearanceTransportOrdersMapping m WHERE m.TransportVehicleClearance_Id = clearanceId;

    INSERT INTO TransportVehicleClearanceTransportOrdersMapping (TransportVehicleClearance_Id, TransportOrder_Id)
    SELECT c.Id, x.Id
    FROM TransportVehicleClearance c
    JOIN (SELECT o.Id, o.TransportOrderDate, o.CarrierCompanyId,
                 (SELECT d.TransportDestinationId FROM TransportRequestDestination d
                  JOIN TransportRequestDestinationType dt ON dt.Id = d.TransportRequestDestinationTypeId AND dt.IsLoadingDestination = 1
                  WHERE d.TransportRequestId = o.TransportRequestId AND d.IsDeleted = 0
                  ORDER BY d.TransportationRouteSequence, d.Id LIMIT 1) AS LoadingId
          FROM TransportOrder o
          JOIN TransportOrderStatus s ON s.Id = o.TransportOrderStatusId AND s.IsCancelled = 0
          WHERE o.IsDeleted = 0) x
      ON x.TransportOrderDate >= DATE(c.ClearanceFromDate) AND x.TransportOrderDate < DATE(c.ClearanceToDate) + INTERVAL 1 DAY
     AND x.CarrierCompanyId = c.CompanyId
    WHERE c.Id = clearanceId
      AND EXISTS (SELECT 1 FROM TransportOrderVehicle ov WHERE ov.TransportOrderId = x.Id AND ov.IsDeleted = 0
                  AND (c.TransportVehicleId IS NULL OR ov.TransportVehicleId = c.TransportVehicleId))
      AND (c.TransportDestinationId IS NULL OR x.LoadingId = c.TransportDestinationId)
      AND (NOT EXISTS (SELECT 1 FROM TransportVehicleClearanceWarehouseMapping w WHERE w.TransportVehicleClearance_Id = c.Id)
           OR EXISTS (SELECT 1 FROM TransportVehicleClearanceWarehouseMapping w
                      WHERE w.TransportVehicleClearance_Id = c.Id AND w.TransportDestination_Id = x.LoadingId))
      AND (NOT EXISTS (SELECT 1 FROM TransportVehicleClearanceRegionMapping g WHERE g.TransportVehicleClearance_Id = c.Id)
           OR EXISTS (SELECT 1 FROM TransportVehicleClearanceRegionMapping g JOIN TransportDestinationRegionMapping rm ON rm.Region_Id = g.Region_Id
                      WHERE g.TransportVehicleClearance_Id = c.Id AND rm.TransportDestination_Id = x.LoadingId))
      AND NOT EXISTS (SELECT 1 FROM TransportVehicleClearanceTransportOrdersMapping m
                      JOIN TransportVehicleClearance oc ON oc.Id = m.TransportVehicleClearance_Id AND oc.IsDeleted = 0
                      WHERE m.TransportOrder_Id = x.Id AND m.TransportVehicleClearance_Id <> c.Id);

    INSERT INTO TransportVehicleClearanceBalance (TransportVehicleClearanceId, CurrentAccountId, TotalTransferCount,
        TotalClearanceAmount, TotalActualKM, CurrencyId, PlateNumber, IsApproved, IsDeleted, CreatedOn, CreatedByUserId, NonWorkingDaysCount)
    SELECT c.Id, ca.CurrentAccountId, COUNT(DISTINCT x.OrderId), 0, SUM(x.Km), v_currency, v.VehiclePlateNumber, 0, 0, NOW(), v_user,
           (SELECT COUNT(DISTINCT DATE(s.NonWorkingDate)) FROM TransportVehicleDailyOutOfService s
            WHERE s.TransportVehicleId = v.Id AND s.NonWorkingDate >= DATE(c.ClearanceFromDate)
              AND s.NonWorkingDate < DATE(c.ClearanceToDate) + INTERVAL 1 DAY)
    FROM (SELECT ov.TransportVehicleId, m.TransportOrder_Id AS OrderId,
                 (SELECT COALESCE(SUM(COALESCE(w.VehicleReturnKM - w.VehicleLeaveKM, 0)), 0) FROM TransportOrderWaybill w
                  WHERE w.TransportOrderVehicleId = ov.Id AND w.IsDeleted = 0) AS Km
          FROM TransportVehicleClearanceTransportOrdersMapping m
          JOIN TransportOrderVehicle ov ON ov.TransportOrderId = m.TransportOrder_Id AND ov.IsDeleted = 0
          WHERE m.TransportVehicleClearance_Id = clearanceId) x
    JOIN TransportVehicleClearance c ON c.Id = clearanceId
    JOIN TransportVehicle v ON v.Id = x.TransportVehicleId AND (c.TransportVehicleId IS NULL OR v.Id = c.TransportVehicleId)
    JOIN TransportVehicleCurrentAccount ca ON ca.Id = (SELECT a.Id FROM TransportVehicleCurrentAccount a
        WHERE a.TransportVehicleId = v.Id AND DATE(a.EffectiveDate) <= DATE(c.ClearanceToDate)
        ORDER BY a.EffectiveDate DESC, a.Id DESC LIMIT 1)
    GROUP BY c.Id, c.ClearanceFromDate, c.ClearanceToDate, v.Id, v.VehiclePlateNumber, ca.CurrentAccountId;

    UPDATE TransportOrder o
    JOIN TransportVehicleClearanceTransportOrdersMapping m ON m.TransportOrder_Id = o.Id AND m.TransportVehicleClearance_Id = clearanceId
    JOIN TransportOrderVehicle ov ON ov.Id = (SELECT MIN(x.Id) FROM TransportOrderVehicle x WHERE x.TransportOrderId = o.Id AND x.IsDeleted = 0)
    JOIN TransportVehicle v ON v.Id = ov.TransportVehicleId
    JOIN TransportVehicleClearanceBalance b ON b.TransportVehicleClearanceId = clearanceId AND b.PlateNumber = v.VehiclePlateNumber
    SET o.TransportVehicleClearanceBalanceId = b.Id;

    UPDATE TransportVehicleClearance c
    SET c.TotalOrder = (SELECT COUNT(*) FROM TransportVehicleClearanceTransportOrdersMapping m WHERE m.TransportVehicleClearance_Id = c.Id),
        c.TotalVehicle = (SELECT COUNT(DISTINCT ov.TransportVehicleId) FROM TransportVehicleClearanceTransportOrdersMapping m
                          JOIN TransportOrderVehicle ov ON ov.TransportOrderId = m.TransportOrder_Id AND ov.IsDeleted = 0
                          WHERE m.TransportVehicleClearance_Id = c.Id AND (c.TransportVehicleId IS NULL OR ov.TransportVehicleId = c.TransportVehicleId)),
        c.CalculatedVehicle = 0, c.ClearanceStatus = 0, c.UpdatedOn = NOW(), c.UpdatedByUserId = v_user
    WHERE c.Id = clearanceId;
END
