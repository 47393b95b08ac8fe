-- Fuel needed per order (report FuelConsumptionRate): per waybill, the km driven, the
-- consumption rate that fits the vehicle best and the litres it needed (km x rate / 100).
-- The rate is the vehicle's own, else the one of its type and category whose region, product
-- group and customer match or are open, the most specific first; the axle and trailer surcharges
-- are added when the vehicle has a 2nd/3rd axle or drove with a trailer. The product group is
-- that of the order vehicle's first material. Paged when PageSize is given.
DROP PROCEDURE IF EXISTS ReportView_FuelConsumptionRateList;
DELIMITER $$
CREATE PROCEDURE ReportView_FuelConsumptionRateList(IN StartDate datetime, IN EndDate datetime, IN Region text, IN Warehouse text,
  IN VehiclePlate text, IN VehicleType text, IN UserID int, IN PageSize int, IN PageNumber int)
BEGIN
  DECLARE skipRows int DEFAULT IF(PageSize IS NULL, 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize);
  DECLARE takeRows int DEFAULT IFNULL(PageSize, 2147483647);
  SELECT x.Region, x.Warehouse, x.TransportOrderDate, x.TransportOrderNumber, x.WaybillNumber, x.PlateNumber, x.VehicleType,
         x.VehicleCategory, x.VehicleNote, mpg.ProductGroupName, x.DifferenceKM,
         r.ConsumptionRate + IF(x.AxleCount >= 2, IFNULL(r.SecondAxleAdditionalRate, 0), 0) + IF(x.AxleCount >= 3, IFNULL(r.ThirdAxleAdditionalRate, 0), 0)
           + IF(x.TrailerId IS NULL, 0, IFNULL(r.TrailerAdditionalRate, 0)) AS ConsumptionRate,
         ROUND(IFNULL(x.DifferenceKM, 0) * (r.ConsumptionRate + IF(x.AxleCount >= 2, IFNULL(r.SecondAxleAdditionalRate, 0), 0)
           + IF(x.AxleCount >= 3, IFNULL(r.ThirdAxleAdditionalRate, 0), 0) + IF(x.TrailerId IS NULL, 0, IFNULL(r.TrailerAdditionalRate, 0))) / 100, 2) AS NeedFuelPurchase,
         x.MaterialProductGroupId, x.MaterialId
  FROM (SELECT w.Region, w.Warehouse, w.WarehouseId, w.WaybillTime AS TransportOrderDate, w.TransportOrderNumber, w.WaybillNumber,
               w.VehiclePlateNumber AS PlateNumber, w.TransportVehicleType AS VehicleType, c.CategoryDescription AS VehicleCategory,
               v.VehicleNote, w.DifferenceKM, v.AxleCount, w.TrailerId, m.MaterialProductGroupId, m.MaterialId, w.WaybillId,
               (SELECT fr.Id FROM FuelConsumptionRate fr
                WHERE fr.IsDeleted = 0 AND (fr.TransportVehicleId = v.Id OR fr.TransportVehicleId IS NULL
                  AND fr.TransportVehicleTypeId = v.TransportVehicleTypeId AND fr.TransportVehicleCategoryId = v.TransportVehicleCategoryId
                  AND (fr.RegionId IS NULL OR fr.RegionId = rw.RegionId) AND (fr.CustomerId IS NULL OR fr.CustomerId = rw.CustomerId)
                  AND (fr.MaterialProductGroupId IS NULL OR fr.MaterialProductGroupId = m.MaterialProductGroupId))
                ORDER BY fr.TransportVehicleId IS NULL, (fr.RegionId IS NOT NULL) + (fr.CustomerId IS NOT NULL) + (fr.MaterialProductGroupId IS NOT NULL) DESC, fr.Id DESC
                LIMIT 1) AS RateId
        FROM ReportWaybill w
        JOIN ReportWarehouse rw ON rw.Id = w.WarehouseId
        JOIN TransportVehicle v ON v.Id = w.TransportVehicleId
        JOIN TransportVehicleCategory c ON c.Id = v.TransportVehicleCategoryId
        LEFT JOIN TransportRequestDestinationMaterial m ON m.Id = (
          SELECT om.TransportRequestDestinationMaterialId FROM TransportOrderVehicleMaterial om
          WHERE om.TransportOrderVehicleId = w.TransportOrderVehicleId AND om.IsDeleted = 0 ORDER BY om.Id LIMIT 1)
        WHERE w.WaybillTime BETWEEN StartDate AND EndDate
          AND (Region IS NULL OR FIND_IN_SET(w.Region, Region))
          AND (Warehouse IS NULL OR FIND_IN_SET(w.Warehouse, Warehouse))
          AND (VehiclePlate IS NULL OR FIND_IN_SET(w.VehiclePlateNumber, VehiclePlate))
          AND (VehicleType IS NULL OR FIND_IN_SET(w.TransportVehicleType, VehicleType))
          AND ReportUserWarehouseAllowed(UserID, w.WarehouseId)) x
  LEFT JOIN FuelConsumptionRate r ON r.Id = x.RateId
  LEFT JOIN MaterialProductGroup mpg ON mpg.Id = x.MaterialProductGroupId
  ORDER BY x.TransportOrderDate, x.WaybillId
  LIMIT skipRows, takeRows;
END$$
DELIMITER ;
