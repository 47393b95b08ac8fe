-- Formula parameter: the promotion bonus of a vehicle for the period
-- (FormulaParameterService.CalculatePromotionBonus): for each promotion in force (of the type
-- when given; its vehicle, type, category, region, destination and product group NULL or
-- matching), its amount once for every PromotionLowerBound orders the vehicle drove that match
-- it, at most PromotionGivenCount times when that is set.
DROP FUNCTION IF EXISTS PRM_PROMOTION;
CREATE FUNCTION PRM_PROMOTION(promotionTypeId INT, dateFrom DATETIME, dateTo DATETIME, transportVehicleId INT,
    transportVehicleTypeId INT, regionId INT, transportDestinationId INT, materialProductGroupId INT) RETURNS DECIMAL(18,2)
READS SQL DATA
BEGIN
    DECLARE v_type INT DEFAULT COALESCE(transportVehicleTypeId, (SELECT v.TransportVehicleTypeId FROM TransportVehicle v WHERE v.Id = transportVehicleId));
    DECLARE v_category INT DEFAULT (SELECT v.TransportVehicleCategoryId FROM TransportVehicle v WHERE v.Id = transportVehicleId);
    RETURN (SELECT COALESCE(SUM(p.PromotionAmount * LEAST(IF(p.PromotionLowerBound > 0, FLOOR(p.Orders / p.PromotionLowerBound), p.Orders > 0),
                                IF(p.PromotionGivenCount > 0, p.PromotionGivenCount, p.Orders))), 0)
        FROM (SELECT pr.Id, pr.PromotionAmount, pr.PromotionGivenCount, pr.PromotionLowerBound,
                  (SELECT COUNT(*) FROM TransportOrder o
                   JOIN TransportOrderStatus s ON s.Id = o.TransportOrderStatusId AND s.IsCancelled = 0
                   JOIN TransportOrderVehicle ov ON ov.TransportOrderId = o.Id AND ov.IsDeleted = 0
                    AND (transportVehicleId IS NULL OR ov.TransportVehicleId = transportVehicleId)
                   WHERE o.IsDeleted = 0 AND o.TransportOrderDate >= DATE(dateFrom) AND o.TransportOrderDate < DATE(dateTo) + INTERVAL 1 DAY
                     AND (pr.ValidityFromDate IS NULL OR o.TransportOrderDate >= DATE(pr.ValidityFromDate))
                     AND (pr.ValidityToDate IS NULL OR o.TransportOrderDate < DATE(pr.ValidityToDate) + INTERVAL 1 DAY)
                     AND (COALESCE(pr.TransportDestinationId, transportDestinationId, pr.RegionId, regionId) IS NULL OR EXISTS (
                          SELECT 1 FROM TransportRequestDestination d
                          JOIN TransportRequestDestinationType dt ON dt.Id = d.TransportRequestDestinationTypeId AND dt.IsLoadingDestination = 1
                          WHERE d.TransportRequestId = o.TransportRequestId AND d.IsDeleted = 0
                            AND d.TransportDestinationId = COALESCE(pr.TransportDestinationId, transportDestinationId, d.TransportDestinationId)
                            AND (COALESCE(pr.RegionId, regionId) IS NULL OR EXISTS (SELECT 1 FROM TransportDestinationRegionMapping rm
                                 WHERE rm.TransportDestination_Id = d.TransportDestinationId AND rm.Region_Id = COALESCE(pr.RegionId, regionId)))))
                     AND (COALESCE(pr.MaterialProductGroupId, materialProductGroupId) IS NULL OR EXISTS (
                          SELECT 1 FROM TransportOrderVehicleMaterial vm
                          JOIN TransportRequestDestinationMaterial dm ON dm.Id = vm.TransportRequestDestinationMaterialId
                          WHERE vm.TransportOrderId = o.Id AND vm.IsDeleted = 0
                            AND dm.MaterialProductGroupId = COALESCE(pr.MaterialProductGroupId, materialProductGroupId)))) AS Orders
              FROM Promotion pr
              WHERE pr.IsDeleted = 0
                AND (promotionTypeId IS NULL OR pr.PromotionTypeId = promotionTypeId)
                AND (pr.ValidityFromDate IS NULL OR DATE(pr.ValidityFromDate) <= DATE(dateTo))
                AND (pr.ValidityToDate IS NULL OR DATE(pr.ValidityToDate) >= DATE(dateFrom))
                AND (pr.TransportVehicleId IS NULL OR pr.TransportVehicleId = transportVehicleId)
                AND (pr.TransportVehicleTypeId IS NULL OR pr.TransportVehicleTypeId = v_type)
                AND (pr.TransportVehicleCategoryId IS NULL OR pr.TransportVehicleCategoryId = v_category)
                AND (regionId IS NULL OR pr.RegionId IS NULL OR pr.RegionId = regionId)
                AND (transportDestinationId IS NULL OR pr.TransportDestinationId IS NULL OR pr.TransportDestinationId = transportDestinationId)
                AND (materialProductGroupId IS NULL OR pr.MaterialProductGroupId IS NULL OR pr.MaterialProductGroupId = materialProductGroupId)
              GROUP BY pr.Id) p);
END
