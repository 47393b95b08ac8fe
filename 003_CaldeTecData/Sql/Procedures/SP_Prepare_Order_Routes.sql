-- Shared by the settlement and rate card procedures: for each order id in the temporary table
-- tmp_route_order (Id), fills the temporary table tmp_route with the loading stop of the order,
-- its furthest unloading stop on the order date (as PRC_GetFurthestDestinationInfo), the
-- distance between them (0 when unknown) and the number of unloading stops.
DROP PROCEDURE IF EXISTS SP_Prepare_Order_Routes;
CREATE PROCEDURE SP_Prepare_Order_Routes()
BEGIN
    DROP TEMPORARY TABLE IF EXISTS tmp_route_stop;
    CREATE TEMPORARY TABLE tmp_route_stop
    SELECT o.Id AS OrderId, ld.TransportDestinationId AS LoadingId, ud.TransportDestinationId AS StopId,
           ud.TransportationRouteSequence AS Seq, ud.Id AS StopRowId,
           (SELECT MAX(x.DistanceAmount) FROM TransportDestinationDistance x
            WHERE ((x.BeginTransportDestinationId = ld.TransportDestinationId AND x.EndTransportDestinationId = ud.TransportDestinationId)
                OR (x.EndTransportDestinationId = ld.TransportDestinationId AND x.BeginTransportDestinationId = ud.TransportDestinationId))
              AND DATE(x.ValidityStartDate) <= DATE(o.TransportOrderDate) AND DATE(x.ValidityEndDate) >= DATE(o.TransportOrderDate)) AS Distance
    FROM tmp_route_order t
    JOIN TransportOrder o ON o.Id = t.Id
    LEFT JOIN TransportRequestDestination ld ON ld.Id = (
        SELECT d.Id FROM TransportRequestDestination d
        JOIN TransportRequestDestinationType dt ON dt.Id = d.TransportRequestDestinationTypeId AND dt.IsLoadingDestination = 1
        WHERE d.TransportRequestId = o.TransportRequestId AND d.IsDeleted = 0
        ORDER BY d.TransportationRouteSequence, d.Id LIMIT 1)
    LEFT JOIN (TransportRequestDestination ud
        JOIN TransportRequestDestinationType ut ON ut.Id = ud.TransportRequestDestinationTypeId AND ut.IsUnloadingDestination = 1)
      ON ud.TransportRequestId = o.TransportRequestId AND ud.IsDeleted = 0;

    DROP TEMPORARY TABLE IF EXISTS tmp_route;
    CREATE TEMPORARY TABLE tmp_route (OrderId INT PRIMARY KEY)
    SELECT r.OrderId, r.LoadingId, r.StopId AS FurthestId, COALESCE(r.Distance, 0) AS Distance, r.UnloadCount
    FROM (SELECT s.*, COUNT(s.StopId) OVER (PARTITION BY s.OrderId) AS UnloadCount,
                 ROW_NUMBER() OVER (PARTITION BY s.OrderId ORDER BY s.Distance IS NULL, s.Distance DESC, s.Seq DESC, s.StopRowId DESC) AS Rn
          FROM tmp_route_stop s) r
    WHERE r.Rn = 1;
    DROP TEMPORARY TABLE tmp_route_stop;
END
