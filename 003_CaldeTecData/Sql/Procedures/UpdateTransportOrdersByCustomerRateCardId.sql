-- Re-prices the existing orders a customer rate card covers (TransportOrderService
-- .UpdateOldTransportOrders): each order dated in the card period on its route (loading stop,
-- and the stop when the card names one) that no approved customer clearance holds takes the
-- transfer type of the card that now prices it (as SP_Prepare_Customer_Clearance_Detail chooses
-- it, among the cards not deleted), and the open customer clearances holding such orders are
-- queued again (ClearanceStatus 0) so that their settlement is calculated anew.
DROP PROCEDURE IF EXISTS UpdateTransportOrdersByCustomerRateCardId;
CREATE PROCEDURE UpdateTransportOrdersByCustomerRateCardId(IN customerRateCardId INT)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_route_order;
    CREATE TEMPORARY TABLE tmp_route_order (Id INT PRIMARY KEY)
    SELECT DISTINCT o.Id
    FROM CustomerRateCard c
    JOIN TransportOrder o ON o.IsDeleted = 0
     AND DATE(o.TransportOrderDate) >= DATE(c.ValidityStartDate) AND DATE(o.TransportOrderDate) <= DATE(c.ValidityEndDate)
    JOIN TransportOrderStatus s ON s.Id = o.TransportOrderStatusId AND s.IsCancelled = 0
    WHERE c.Id = customerRateCardId
      AND (c.ParentTransportDestinationId IS NULL OR EXISTS (SELECT 1 FROM TransportRequestDestination d
           JOIN TransportRequestDestinationType dt ON dt.Id = d.TransportRequestDestinationTypeId AND dt.IsLoadingDestination = 1
           WHERE d.TransportRequestId = o.TransportRequestId AND d.IsDeleted = 0 AND d.TransportDestinationId = c.ParentTransportDestinationId))
      AND (c.TransportDestinationId IS NULL OR EXISTS (SELECT 1 FROM TransportRequestDestination d
           WHERE d.TransportRequestId = o.TransportRequestId AND d.IsDeleted = 0 AND d.TransportDestinationId = c.TransportDestinationId))
      AND NOT EXISTS (SELECT 1 FROM CustomerClearanceTransportOrder m JOIN CustomerClearance cc ON cc.Id = m.CustomerClearance_Id
                      WHERE m.TransportOrder_Id = o.Id AND cc.IsDeleted = 0 AND cc.IsApproved = 1);
    CALL SP_Prepare_Order_Routes();

    UPDATE TransportOrder o
    JOIN tmp_route r ON r.OrderId = o.Id
    JOIN CustomerRateCard rc ON rc.Id = customerRateCardId
    LEFT JOIN TransportVehicle v ON v.Id = (SELECT x.TransportVehicleId FROM TransportOrderVehicle x
                                            WHERE x.TransportOrderId = o.Id AND x.IsDeleted = 0 ORDER BY x.Id LIMIT 1)
    JOIN CustomerRateCard c ON c.Id = (
        SELECT c2.Id FROM CustomerRateCard c2
        WHERE c2.CustomerId = rc.CustomerId AND c2.IsDeleted = 0
          AND DATE(c2.ValidityStartDate) <= DATE(o.TransportOrderDate) AND DATE(c2.ValidityEndDate) >= DATE(o.TransportOrderDate)
          AND (c2.ParentTransportDestinationId IS NULL OR c2.ParentTransportDestinationId = r.LoadingId)
          AND (c2.TransportDestinationId = r.FurthestId
               OR (c2.TransportDestinationId IS NULL AND (c2.KmRangeFrom IS NULL OR c2.KmRangeFrom <= r.Distance)
                   AND (c2.KmRangeTo IS NULL OR c2.KmRangeTo >= r.Distance)))
          AND (c2.TransportVehicleTypeId IS NULL OR c2.TransportVehicleTypeId = v.TransportVehicleTypeId)
          AND (c2.TransportVehicleCategoryId IS NULL OR c2.TransportVehicleCategoryId = v.TransportVehicleCategoryId)
        ORDER BY c2.TransportDestinationId IS NULL, c2.ParentTransportDestinationId IS NULL,
                 DATEDIFF(c2.ValidityEndDate, c2.ValidityStartDate), c2.Id DESC
        LIMIT 1)
    SET o.TransferTypeId = c.TransferTypeId, o.RecordUpdateDate = NOW();

    UPDATE CustomerClearance cc
    SET cc.ClearanceStatus = 0
    WHERE cc.IsDeleted = 0 AND cc.IsApproved = 0 AND cc.ClearanceStatus <> 1
      AND EXISTS (SELECT 1 FROM CustomerClearanceTransportOrder m JOIN tmp_route r ON r.OrderId = m.TransportOrder_Id
                  WHERE m.CustomerClearance_Id = cc.Id);
    DROP TEMPORARY TABLE tmp_route;
    DROP TEMPORARY TABLE tmp_route_order;
END
