-- Formula parameter: the service (station) bonus of a vehicle for the period
-- (FormulaParameterService.CalculateServiceBonus): for each of its orders, loading at the given
-- destination when one is given, the clearance portion of each unloading stop that is a bonus
-- station of the loading customer matching the order (as in the customer settlement).
DROP FUNCTION IF EXISTS PRM_BONUS;
CREATE FUNCTION PRM_BONUS(transportVehicleId INT, dateFrom DATETIME, dateTo DATETIME, transportDestinationId INT) RETURNS DECIMAL(18,2)
READS SQL DATA
BEGIN
    RETURN (SELECT COALESCE(SUM(bs.PortionAmountClearance), 0)
        FROM (SELECT o.Id, o.TransportRequestId, o.TransportOrderDate, o.TransferTypeId, v.TransportVehicleTypeId, v.TransportVehicleCategoryId,
                     (SELECT d.TransportDestinationId FROM TransportRequestDestination d
                      JOIN TransportRequestDestinationType dt ON dt.Id = d.TransportRequestDestinationTypeId AND dt.IsLoadingDestination = 1
                      WHERE d.TransportRequestId = o.TransportRequestId AND d.IsDeleted = 0
                      ORDER BY d.TransportationRouteSequence, d.Id LIMIT 1) AS LoadingId,
                     (SELECT COUNT(*) FROM TransportRequestDestination d
                      JOIN TransportRequestDestinationType dt ON dt.Id = d.TransportRequestDestinationTypeId AND dt.IsUnloadingDestination = 1
                      WHERE d.TransportRequestId = o.TransportRequestId AND d.IsDeleted = 0) AS UnloadCount
              FROM TransportOrder o
              JOIN TransportOrderStatus s ON s.Id = o.TransportOrderStatusId AND s.IsCancelled = 0
              JOIN TransportOrderVehicle ov ON ov.TransportOrderId = o.Id AND ov.IsDeleted = 0
               AND (transportVehicleId IS NULL OR ov.TransportVehicleId = transportVehicleId)
              JOIN TransportVehicle v ON v.Id = ov.TransportVehicleId
              WHERE o.IsDeleted = 0 AND o.TransportOrderDate >= DATE(dateFrom) AND o.TransportOrderDate < DATE(dateTo) + INTERVAL 1 DAY
              GROUP BY o.Id, ov.Id) x
        JOIN TransportDestination ld ON ld.Id = x.LoadingId
        JOIN TransportRequestDestination ud ON ud.TransportRequestId = x.TransportRequestId AND ud.IsDeleted = 0
        JOIN TransportRequestDestinationType ut ON ut.Id = ud.TransportRequestDestinationTypeId AND ut.IsUnloadingDestination = 1
        JOIN BonusStation bs ON bs.Id = (SELECT b2.Id FROM BonusStation b2
            WHERE b2.UnLoadingTransportDestinationId = ud.TransportDestinationId AND b2.CustomerId = ld.CustomerId AND b2.IsActive = 1 AND b2.IsDeleted = 0
              AND DATE(b2.StartDate) <= DATE(x.TransportOrderDate) AND DATE(b2.EndDate) >= DATE(x.TransportOrderDate)
              AND (b2.LoadingTransportDestinationId IS NULL OR b2.LoadingTransportDestinationId = x.LoadingId)
              AND (b2.RegionId IS NULL OR EXISTS (SELECT 1 FROM TransportDestinationRegionMapping rm
                   WHERE rm.TransportDestination_Id = x.LoadingId AND rm.Region_Id = b2.RegionId))
              AND (b2.TransportVehicleTypeId IS NULL OR b2.TransportVehicleTypeId = x.TransportVehicleTypeId)
              AND (b2.TransportVehicleCategoryId IS NULL OR b2.TransportVehicleCategoryId = x.TransportVehicleCategoryId)
              AND (b2.TransferTypeId IS NULL OR b2.TransferTypeId = x.TransferTypeId)
              AND ((b2.MaterialProductGroupId IS NULL AND b2.MaterialGroupId IS NULL) OR EXISTS (SELECT 1 FROM TransportOrderVehicleMaterial vm
                   JOIN TransportRequestDestinationMaterial dm ON dm.Id = vm.TransportRequestDestinationMaterialId
                   JOIN Material mt ON mt.Id = dm.MaterialId
                   WHERE vm.TransportOrderId = x.Id AND vm.IsDeleted = 0
                     AND dm.MaterialProductGroupId = COALESCE(b2.MaterialProductGroupId, dm.MaterialProductGroupId)
                     AND mt.MaterialGroupId = COALESCE(b2.MaterialGroupId, mt.MaterialGroupId)))
              AND (b2.PortionLowerBound IS NULL OR b2.PortionLowerBound <= x.UnloadCount)
              AND (b2.PortionUpperBound IS NULL OR b2.PortionUpperBound >= x.UnloadCount)
            ORDER BY b2.Id DESC LIMIT 1)
        WHERE transportDestinationId IS NULL OR x.LoadingId = transportDestinationId);
END
