-- Shared by SP_Calculate_Settlement and ListCustomerClearanceDetail: fills the temporary table
-- tmp_ccd with one row per order of the customer clearance (CustomerClearanceTransportOrder),
-- with the columns of CustomerClearanceDetails. The price is the TransferPrice of the customer
-- rate card valid on the order date for the loading stop, the furthest stop (or a km range
-- holding the route distance, then priced per km), the transfer type and the vehicle type and
-- category, the narrowest validity first. The vehicle price is the freight price of the vehicle
-- type to the furthest stop. Road tickets are the toll fee plus the settlement expenses of the
-- order; bridge, ferry and traffic tickets are the settlement expenses whose type name says so.
-- Each unloading stop of the order that is a bonus station of the customer matching the order
-- (loading stop, region, vehicle, transfer type, materials, date, stop count within its bounds)
-- adds its settlement portion: StationCount such stops, StationBonus the highest portion,
-- WaybillStationBonus their sum.
DROP PROCEDURE IF EXISTS SP_Prepare_Customer_Clearance_Detail;
CREATE PROCEDURE SP_Prepare_Customer_Clearance_Detail(IN customerClearanceId INT)
BEGIN
    DECLARE v_customer INT;
    SELECT c.CustomerId INTO v_customer FROM CustomerClearance c WHERE c.Id = customerClearanceId;

    DROP TEMPORARY TABLE IF EXISTS tmp_route_order;
    CREATE TEMPORARY TABLE tmp_route_order (Id INT PRIMARY KEY)
    SELECT m.TransportOrder_Id AS Id FROM CustomerClearanceTransportOrder m WHERE m.CustomerClearance_Id = customerClearanceId;
    CALL SP_Prepare_Order_Routes();

    DROP TEMPORARY TABLE IF EXISTS tmp_ccd;
    CREATE TEMPORARY TABLE tmp_ccd (
        Id INT NOT NULL PRIMARY KEY, Warehouse VARCHAR(500) NULL, TransportOrderNumber VARCHAR(100) NULL,
        WaybillNumber VARCHAR(2000) NULL, WaybillType VARCHAR(2000) NULL, TransportOrderDate DATETIME NOT NULL,
        ServiceCode VARCHAR(500) NULL, TransportVehicleId INT NOT NULL, VehiclePlateNumber VARCHAR(100) NULL,
        VehicleType VARCHAR(500) NULL, VehicleCategory VARCHAR(500) NULL, CustomerLocationCode VARCHAR(500) NULL,
        DestinationName VARCHAR(500) NULL, TransferType VARCHAR(500) NULL, DistanceAmount DECIMAL(18,2) NOT NULL,
        ActualDistance INT NOT NULL DEFAULT 0, PriceTypeName VARCHAR(500) NULL, UnitRateId INT NOT NULL DEFAULT 0,
        TransferDistancePrice DECIMAL(18,2) NOT NULL DEFAULT 0, SettlementAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
        VehiclePrice DECIMAL(18,2) NOT NULL DEFAULT 0, SettlementDiff DECIMAL(18,2) NOT NULL DEFAULT 0,
        RoadTicket DECIMAL(18,2) NOT NULL DEFAULT 0, BridgeTicket DECIMAL(18,2) NOT NULL DEFAULT 0,
        FerryTicket DECIMAL(18,2) NOT NULL DEFAULT 0, TrafficTicket DECIMAL(18,2) NOT NULL DEFAULT 0,
        TotalAmount DECIMAL(18,2) NOT NULL DEFAULT 0, UnloadingTransportDestinationCount INT NOT NULL,
        StationBonus DECIMAL(18,2) NOT NULL DEFAULT 0, StationCount INT NOT NULL, WaybillStationBonus DECIMAL(18,2) NOT NULL DEFAULT 0);

    INSERT INTO tmp_ccd (Id, Warehouse, TransportOrderNumber, TransportOrderDate, ServiceCode, TransportVehicleId,
        VehiclePlateNumber, VehicleType, VehicleCategory, CustomerLocationCode, DestinationName, TransferType,
        DistanceAmount, UnloadingTransportDestinationCount, StationCount)
    SELECT o.Id, l.DestinationName, o.TransportOrderNumber, o.TransportOrderDate, o.ServiceCode, COALESCE(v.Id, 0),
        v.VehiclePlateNumber, vt.VehicleTypeDescription, vc.CategoryDescription, f.CustomerLocationCode, f.DestinationName,
        tt.TransferTypeName, r.Distance, r.UnloadCount, 0
    FROM tmp_route r
    JOIN TransportOrder o ON o.Id = r.OrderId
    LEFT JOIN TransportDestination l ON l.Id = r.LoadingId
    LEFT JOIN TransportDestination f ON f.Id = r.FurthestId
    LEFT JOIN TransferType tt ON tt.Id = o.TransferTypeId
    LEFT JOIN TransportOrderVehicle ov ON ov.Id = (SELECT MIN(x.Id) FROM TransportOrderVehicle x WHERE x.TransportOrderId = o.Id AND x.IsDeleted = 0)
    LEFT JOIN TransportVehicle v ON v.Id = ov.TransportVehicleId
    LEFT JOIN TransportVehicleType vt ON vt.Id = v.TransportVehicleTypeId
    LEFT JOIN TransportVehicleCategory vc ON vc.Id = v.TransportVehicleCategoryId;

    UPDATE tmp_ccd t
    JOIN (SELECT w.TransportOrderId, GROUP_CONCAT(w.WaybillNumber ORDER BY w.Id SEPARATOR ', ') AS Numbers,
                 GROUP_CONCAT(DISTINCT wt.WaybillTypeName SEPARATOR ', ') AS Types,
                 SUM(COALESCE(w.VehicleReturnKM - w.VehicleLeaveKM, 0)) AS Km
          FROM TransportOrderWaybill w LEFT JOIN WaybillType wt ON wt.Id = w.WaybillTypeId
          WHERE w.IsDeleted = 0 GROUP BY w.TransportOrderId) w ON w.TransportOrderId = t.Id
    SET t.WaybillNumber = w.Numbers, t.WaybillType = w.Types, t.ActualDistance = w.Km;

    UPDATE tmp_ccd t
    JOIN tmp_route r ON r.OrderId = t.Id
    JOIN TransportOrder o ON o.Id = t.Id
    LEFT JOIN TransportVehicle v ON v.Id = t.TransportVehicleId
    JOIN CustomerRateCard c ON c.Id = (
        SELECT c2.Id FROM CustomerRateCard c2
        WHERE c2.CustomerId = v_customer AND c2.IsDeleted = 0 AND c2.TransferTypeId = o.TransferTypeId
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
    LEFT JOIN PriceType p ON p.Id = c.PriceTypeId
    SET t.PriceTypeName = p.PriceTypeName, t.UnitRateId = c.PriceTypeId, t.TransferDistancePrice = c.TransferPrice,
        t.SettlementAmount = ROUND(CASE WHEN c.TransportDestinationId IS NULL AND c.KmRangeTo IS NOT NULL
                                        THEN c.TransferPrice * r.Distance ELSE c.TransferPrice END, 2);

    UPDATE tmp_ccd t
    JOIN tmp_route r ON r.OrderId = t.Id
    JOIN TransportOrder o ON o.Id = t.Id
    LEFT JOIN TransportVehicle v ON v.Id = t.TransportVehicleId
    LEFT JOIN (SELECT e.TransportOrderId,
                  SUM(CASE WHEN et.ExpenseTypeName LIKE '%bridge%' OR et.ExpenseTypeName LIKE '%k_pr_%' THEN e.ExpenseAmount ELSE 0 END) AS Bridge,
                  SUM(CASE WHEN et.ExpenseTypeName LIKE '%ferry%' OR et.ExpenseTypeName LIKE '%feribot%' THEN e.ExpenseAmount ELSE 0 END) AS Ferry,
                  SUM(CASE WHEN et.ExpenseTypeName LIKE '%traffic%' OR et.ExpenseTypeName LIKE '%trafik%' OR et.ExpenseTypeName LIKE '%ceza%' THEN e.ExpenseAmount ELSE 0 END) AS Traffic,
                  SUM(e.ExpenseAmount) AS Total
               FROM TransportVehicleExpense e
               JOIN ExpenseType et ON et.Id = e.ExpenseTypeId AND et.IsAddedToSettlement = 1
               WHERE e.IsDeleted = 0 AND e.TransportOrderId IS NOT NULL
               GROUP BY e.TransportOrderId) x ON x.TransportOrderId = t.Id
    SET t.BridgeTicket = COALESCE(x.Bridge, 0), t.FerryTicket = COALESCE(x.Ferry, 0), t.TrafficTicket = COALESCE(x.Traffic, 0),
        t.RoadTicket = COALESCE(o.TollFee, 0) + COALESCE(x.Total - x.Bridge - x.Ferry - x.Traffic, 0),
        t.VehiclePrice = COALESCE((SELECT fp.Price FROM FreightPrice fp
                                   WHERE fp.IsDeleted = 0 AND fp.TransportVehicleTypeId = v.TransportVehicleTypeId
                                     AND fp.TransportDestinationId = r.FurthestId AND fp.EffectiveDate <= o.TransportOrderDate
                                   ORDER BY fp.EffectiveDate DESC, fp.Id DESC LIMIT 1), 0);

    DROP TEMPORARY TABLE IF EXISTS tmp_station_bonus;
    CREATE TEMPORARY TABLE tmp_station_bonus (Id INT PRIMARY KEY)
    SELECT t.Id, COUNT(*) AS Stations, MAX(bs.PortionAmountSettlement) AS Unit, SUM(bs.PortionAmountSettlement) AS Total
    FROM tmp_ccd t
    JOIN tmp_route r ON r.OrderId = t.Id
    JOIN TransportOrder o ON o.Id = t.Id
    LEFT JOIN TransportVehicle v ON v.Id = t.TransportVehicleId
    JOIN TransportRequestDestination ud ON ud.TransportRequestId = o.TransportRequestId AND ud.IsDeleted = 0
    JOIN TransportRequestDestinationType ut ON ut.Id = ud.TransportRequestDestinationTypeId AND ut.IsUnloadingDestination = 1
    JOIN BonusStation bs ON bs.Id = (SELECT b2.Id FROM BonusStation b2
        WHERE b2.UnLoadingTransportDestinationId = ud.TransportDestinationId AND b2.CustomerId = v_customer
          AND b2.IsActive = 1 AND b2.IsDeleted = 0
          AND DATE(b2.StartDate) <= DATE(o.TransportOrderDate) AND DATE(b2.EndDate) >= DATE(o.TransportOrderDate)
          AND (b2.LoadingTransportDestinationId IS NULL OR b2.LoadingTransportDestinationId = r.LoadingId)
          AND (b2.RegionId IS NULL OR EXISTS (SELECT 1 FROM TransportDestinationRegionMapping rm
               WHERE rm.TransportDestination_Id = r.LoadingId AND rm.Region_Id = b2.RegionId))
          AND (b2.TransportVehicleTypeId IS NULL OR b2.TransportVehicleTypeId = v.TransportVehicleTypeId)
          AND (b2.TransportVehicleCategoryId IS NULL OR b2.TransportVehicleCategoryId = v.TransportVehicleCategoryId)
          AND (b2.TransferTypeId IS NULL OR b2.TransferTypeId = o.TransferTypeId)
          AND ((b2.MaterialProductGroupId IS NULL AND b2.MaterialGroupId IS NULL) OR EXISTS (SELECT 1 FROM TransportOrderVehicleMaterial vm
               JOIN TransportRequestDestinationMaterial dm ON dm.Id = vm.TransportRequestDestinationMaterialId
               JOIN Material mt ON mt.Id = dm.MaterialId
               WHERE vm.TransportOrderId = o.Id AND vm.IsDeleted = 0
                 AND dm.MaterialProductGroupId = COALESCE(b2.MaterialProductGroupId, dm.MaterialProductGroupId)
                 AND mt.MaterialGroupId = COALESCE(b2.MaterialGroupId, mt.MaterialGroupId)))
          AND (b2.PortionLowerBound IS NULL OR b2.PortionLowerBound <= r.UnloadCount)
          AND (b2.PortionUpperBound IS NULL OR b2.PortionUpperBound >= r.UnloadCount)
        ORDER BY b2.Id DESC LIMIT 1)
    GROUP BY t.Id;

    UPDATE tmp_ccd t JOIN tmp_station_bonus b ON b.Id = t.Id
    SET t.StationBonus = b.Unit, t.StationCount = b.Stations, t.WaybillStationBonus = b.Total;
    DROP TEMPORARY TABLE tmp_station_bonus;

    UPDATE tmp_ccd t
    SET t.SettlementDiff = t.SettlementAmount - t.VehiclePrice,
        t.TotalAmount = t.SettlementAmount + t.RoadTicket + t.BridgeTicket + t.FerryTicket + t.TrafficTicket;
    DROP TEMPORARY TABLE tmp_route;
    DROP TEMPORARY TABLE tmp_route_order;
END
