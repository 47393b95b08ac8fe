-- Calculates the settlement of a customer clearance (CustomerClearanceService.CalculateClearance
-- and ReRun): the clearance takes the orders of its company dated in its period whose loading
-- stop is its warehouse or one of its warehouses (within its regions when it names any), that
-- are neither deleted nor cancelled nor in another clearance; its transfer count and amount are
-- the count and the sum of the order totals and station bonuses of the details. Returns OK, or
-- the reason it could not run.
DROP PROCEDURE IF EXISTS SP_Calculate_Settlement;
CREATE PROCEDURE SP_Calculate_Settlement(IN customerClearanceId INT)
BEGIN
    IF NOT EXISTS (SELECT 1 FROM CustomerClearance c WHERE c.Id = customerClearanceId AND c.IsDeleted = 0) THEN
        SELECT 'Customer clearance not found' AS Message;
    ELSE
        DELETE m FROM CustomerClearanceTransportOrder m WHERE m.CustomerClearance_Id = customerClearanceId;

        INSERT INTO CustomerClearanceTransportOrder (CustomerClearance_Id, TransportOrder_Id)
        SELECT c.Id, x.Id
        FROM CustomerClearance c
        JOIN (SELECT o.Id, o.TransportOrderDate, o.CarrierCompanyId, o.ContractorCompanyId,
                     (SELECT d.TransportDestinationId FROM TransportRequestDestination d
                      JOIN TransportRequestDestinationType dt ON dt.Id = d.TransportRequestDestinationTypeId AND dt.IsLoadingDestination = 1
                      WHERE d.TransportRequestId = o.TransportRequestId AND d.IsDeleted = 0
                      ORDER BY d.TransportationRouteSequence, d.Id LIMIT 1) AS LoadingId
              FROM TransportOrder o
              JOIN TransportOrderStatus s ON s.Id = o.TransportOrderStatusId AND s.IsCancelled = 0
              WHERE o.IsDeleted = 0) x
          ON x.TransportOrderDate >= DATE(c.ClearanceFromDate) AND x.TransportOrderDate < DATE(c.ClearanceToDate) + INTERVAL 1 DAY
         AND c.CompanyId IN (x.CarrierCompanyId, x.ContractorCompanyId)
        WHERE c.Id = customerClearanceId
          AND (x.LoadingId = c.WarehouseId OR EXISTS (SELECT 1 FROM CustomerClearanceWarehouse w
               WHERE w.CustomerClearance_Id = c.Id AND w.TransportDestination_Id = x.LoadingId))
          AND (NOT EXISTS (SELECT 1 FROM CustomerClearanceRegion g WHERE g.CustomerClearance_Id = c.Id)
               OR EXISTS (SELECT 1 FROM CustomerClearanceRegion g JOIN TransportDestinationRegionMapping rm ON rm.Region_Id = g.Region_Id
                          WHERE g.CustomerClearance_Id = c.Id AND rm.TransportDestination_Id = x.LoadingId))
          AND NOT EXISTS (SELECT 1 FROM CustomerClearanceTransportOrder m JOIN CustomerClearance oc ON oc.Id = m.CustomerClearance_Id AND oc.IsDeleted = 0
                          WHERE m.TransportOrder_Id = x.Id AND m.CustomerClearance_Id <> c.Id);

        CALL SP_Prepare_Customer_Clearance_Detail(customerClearanceId);
        UPDATE CustomerClearance c
        JOIN (SELECT COUNT(*) AS Orders, COALESCE(SUM(t.TotalAmount + t.WaybillStationBonus), 0) AS Amount FROM tmp_ccd t) x
        SET c.TotalTransferCount = x.Orders, c.TotalClearanceAmount = x.Amount
        WHERE c.Id = customerClearanceId;
        DROP TEMPORARY TABLE tmp_ccd;
        SELECT 'OK' AS Message;
    END IF;
END
