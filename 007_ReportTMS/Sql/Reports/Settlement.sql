-- Customer settlement (report Settlement): per waybill of a live order, what the customer owes:
-- the price of the customer's rate card that fits the waybill best (its transfer type, vehicle
-- type and category, a route store or the warehouse, valid on the waybill's day, with the
-- farthest store's distance in its km range; open fields fit any), plus the stop bonus of the
-- customer's active bonus station for every store on the route. Paged when PageSize is given.
DROP PROCEDURE IF EXISTS ReportView_SettlementList;
DELIMITER $$
CREATE PROCEDURE ReportView_SettlementList(IN StartDate datetime, IN EndDate datetime, IN Region text, IN Warehouse text,
  IN TransportDestination text, IN VehiclePlate text, IN Customer text, IN UserID int, IN PageSize int, IN PageNumber int)
BEGIN
  DECLARE skipRows int DEFAULT IF(PageSize IS NULL, 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize);
  DECLARE takeRows int DEFAULT IFNULL(PageSize, 2147483647);
  SELECT x.Warehouse, x.WaybillNumber, x.ServiceCode, x.WaybillType, x.VehiclePlateNumber, x.TransferType, x.TransportDestination,
         x.ActualDistance, x.ExtraKM, x.FurthestKM,
         IFNULL((SELECT rc.TransferPrice FROM CustomerRateCard rc
                 WHERE rc.IsDeleted = 0 AND rc.CustomerId = x.CustomerId AND rc.TransferTypeId = x.TransferTypeId
                   AND x.WaybillDate BETWEEN rc.ValidityStartDate AND rc.ValidityEndDate
                   AND (rc.TransportVehicleTypeId IS NULL OR rc.TransportVehicleTypeId = x.TransportVehicleTypeId)
                   AND (rc.TransportVehicleCategoryId IS NULL OR rc.TransportVehicleCategoryId = x.TransportVehicleCategoryId)
                   AND (rc.TransportDestinationId IS NULL OR rc.TransportDestinationId IN (SELECT rs.StoreId FROM ReportRouteStore rs WHERE rs.TransportOrderVehicleId = x.TransportOrderVehicleId))
                   AND (rc.ParentTransportDestinationId IS NULL OR rc.ParentTransportDestinationId = x.WarehouseId)
                   AND (rc.KmRangeFrom IS NULL OR x.FurthestKM >= rc.KmRangeFrom) AND (rc.KmRangeTo IS NULL OR x.FurthestKM <= rc.KmRangeTo)
                 ORDER BY (rc.TransportDestinationId IS NOT NULL) + (rc.ParentTransportDestinationId IS NOT NULL) + (rc.TransportVehicleTypeId IS NOT NULL)
                          + (rc.TransportVehicleCategoryId IS NOT NULL) DESC, rc.ValidityStartDate DESC, rc.Id DESC LIMIT 1), 0) AS SettlementAmount,
         x.StationCount AS UnloadingTransportDestinationCount, x.StationBonus * x.StationCount AS WaybillStationBonus,
         x.CustomerName, x.StationBonus, x.StationCount
  FROM (SELECT w.Warehouse, w.WaybillNumber, w.ServiceCode, w.WaybillTypeName AS WaybillType, w.VehiclePlateNumber, w.TransferType,
               w.Stores AS TransportDestination, IFNULL(w.DifferenceKM, 0) AS ActualDistance, w.ExtraKM, w.FurthestKM, w.StationCount,
               w.CustomerId, w.CustomerName, w.TransferTypeId, w.WaybillDate, w.WarehouseId, w.TransportOrderVehicleId, w.WaybillTime, w.WaybillId,
               v.TransportVehicleTypeId, v.TransportVehicleCategoryId,
               IFNULL((SELECT bs.PortionAmountSettlement FROM BonusStation bs
                       WHERE bs.IsDeleted = 0 AND bs.IsActive = 1 AND bs.CustomerId = w.CustomerId AND w.WaybillDate BETWEEN bs.StartDate AND bs.EndDate
                         AND (bs.RegionId IS NULL OR bs.RegionId = w.RegionId) AND (bs.LoadingTransportDestinationId IS NULL OR bs.LoadingTransportDestinationId = w.WarehouseId)
                         AND (bs.TransportVehicleTypeId IS NULL OR bs.TransportVehicleTypeId = v.TransportVehicleTypeId)
                         AND (bs.TransferTypeId IS NULL OR bs.TransferTypeId = w.TransferTypeId)
                       ORDER BY (bs.RegionId IS NOT NULL) + (bs.LoadingTransportDestinationId IS NOT NULL) + (bs.TransportVehicleTypeId IS NOT NULL)
                                + (bs.TransferTypeId IS NOT NULL) DESC, bs.Id DESC LIMIT 1), 0) AS StationBonus
        FROM ReportWaybill w JOIN TransportVehicle v ON v.Id = w.TransportVehicleId
        WHERE w.WaybillTime BETWEEN StartDate AND EndDate
          AND (Region IS NULL OR FIND_IN_SET(w.Region, Region))
          AND (Warehouse IS NULL OR FIND_IN_SET(w.Warehouse, Warehouse))
          AND (TransportDestination IS NULL OR EXISTS (SELECT 1 FROM ReportRouteStore rs WHERE rs.TransportOrderVehicleId = w.TransportOrderVehicleId AND FIND_IN_SET(rs.Store, TransportDestination)))
          AND (VehiclePlate IS NULL OR FIND_IN_SET(w.VehiclePlateNumber, VehiclePlate))
          AND (Customer IS NULL OR FIND_IN_SET(w.CustomerName, Customer))
          AND ReportUserWarehouseAllowed(UserID, w.WarehouseId)) x
  ORDER BY x.WaybillTime, x.WaybillId
  LIMIT skipRows, takeRows;
END$$
DELIMITER ;
