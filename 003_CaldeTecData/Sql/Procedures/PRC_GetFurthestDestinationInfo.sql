-- The stop of a transport request furthest from its loading point on the order date
-- (TransportRequestDestinationService.GetFurthestDestinationIdByTransportRequestIdandOrderDate):
-- the unloading stop with the longest distance valid on that date, among equals the later stop
-- of the route. TransportOrderDate comes as text yyyy.MM.dd.
DROP PROCEDURE IF EXISTS PRC_GetFurthestDestinationInfo;
CREATE PROCEDURE PRC_GetFurthestDestinationInfo(IN TransportRequestId INT, IN TransportOrderDate VARCHAR(20))
BEGIN
    DECLARE v_date DATE DEFAULT STR_TO_DATE(TransportOrderDate, '%Y.%m.%d');
    DECLARE v_loading INT;

    SELECT d.TransportDestinationId INTO v_loading
    FROM TransportRequestDestination d
    JOIN TransportRequestDestinationType t ON t.Id = d.TransportRequestDestinationTypeId AND t.IsLoadingDestination = 1
    WHERE d.TransportRequestId = TransportRequestId AND d.IsDeleted = 0
    ORDER BY d.TransportationRouteSequence, d.Id LIMIT 1;

    SELECT d.TransportDestinationId AS TransportDestinationId
    FROM TransportRequestDestination d
    JOIN TransportRequestDestinationType t ON t.Id = d.TransportRequestDestinationTypeId AND t.IsUnloadingDestination = 1
    WHERE d.TransportRequestId = TransportRequestId AND d.IsDeleted = 0
    ORDER BY (SELECT MAX(x.DistanceAmount) FROM TransportDestinationDistance x
              WHERE ((x.BeginTransportDestinationId = v_loading AND x.EndTransportDestinationId = d.TransportDestinationId)
                  OR (x.EndTransportDestinationId = v_loading AND x.BeginTransportDestinationId = d.TransportDestinationId))
                AND DATE(x.ValidityStartDate) <= v_date AND DATE(x.ValidityEndDate) >= v_date) IS NULL,
             (SELECT MAX(x.DistanceAmount) FROM TransportDestinationDistance x
              WHERE ((x.BeginTransportDestinationId = v_loading AND x.EndTransportDestinationId = d.TransportDestinationId)
                  OR (x.EndTransportDestinationId = v_loading AND x.BeginTransportDestinationId = d.TransportDestinationId))
                AND DATE(x.ValidityStartDate) <= v_date AND DATE(x.ValidityEndDate) >= v_date) DESC,
             d.TransportationRouteSequence DESC, d.Id DESC
    LIMIT 1;
END
