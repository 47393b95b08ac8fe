-- Transport order expenses (report TransportOrderExpensesReport, action Expenses): the expenses
-- booked on live orders, in the order-date and expense-date ranges, with the order's warehouse,
-- waybills and vehicle. ExpenseCategory lists the expense type's flags (Milestone, Settlement,
-- OwnedCost). Paged when PageSize is given.
DROP PROCEDURE IF EXISTS ReportView_ExpenseList;
DELIMITER $$
CREATE PROCEDURE ReportView_ExpenseList(IN TransportOrderStartDate datetime, IN TransportOrderEndDate datetime, IN Region text,
  IN Warehouse text, IN VehiclePlate text, IN TransportOrderNumber text, IN WaybillNumber text, IN VehicleType text,
  IN ExpenseType text, IN ExpenseCategory text, IN ExpensesStartDate datetime, IN ExpensesEndDate datetime, IN UserID int,
  IN PageSize int, IN PageNumber int)
BEGIN
  DECLARE skipRows int DEFAULT IF(PageSize IS NULL, 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize);
  DECLARE takeRows int DEFAULT IFNULL(PageSize, 2147483647);
  SELECT x.Region, x.Warehouse, x.TransportOrderDate, x.TransportOrderNumber, x.WaybillNumber, x.VehiclePlateNumber,
         x.TransportVehicleType, x.TransportVehicleCategory, x.ExpenseType, x.ExpenseDate, x.ExpenseAmount, x.Comment, x.ExpenseCategory
  FROM (SELECT o.Region, o.Warehouse, o.WarehouseId, o.TransportOrderDate, o.TransportOrderNumber,
               (SELECT GROUP_CONCAT(wb.WaybillNumber ORDER BY wb.Id SEPARATOR ', ') FROM TransportOrderWaybill wb
                WHERE wb.TransportOrderId = o.TransportOrderId AND wb.IsDeleted = 0) AS WaybillNumber,
               v.VehiclePlateNumber, vt.VehicleTypeDescription AS TransportVehicleType, vc.CategoryDescription AS TransportVehicleCategory,
               et.ExpenseTypeName AS ExpenseType, e.ExpenseDate, e.ExpenseAmount, e.Comment,
               CONCAT_WS(',', IF(et.IsAddedToMilestone, 'Milestone', NULL), IF(et.IsAddedToSettlement, 'Settlement', NULL),
                         IF(et.IsAddedToOwnedCost, 'OwnedCost', NULL)) AS ExpenseCategory, e.Id
        FROM TransportVehicleExpense e
        JOIN ExpenseType et ON et.Id = e.ExpenseTypeId
        JOIN ReportOrder o ON o.TransportOrderId = e.TransportOrderId
        LEFT JOIN TransportVehicle v ON v.Id = IFNULL(e.TransportVehicleId,
          (SELECT ov.TransportVehicleId FROM TransportOrderVehicle ov WHERE ov.TransportOrderId = o.TransportOrderId AND ov.IsDeleted = 0 ORDER BY ov.Id LIMIT 1))
        LEFT JOIN TransportVehicleType vt ON vt.Id = v.TransportVehicleTypeId
        LEFT JOIN TransportVehicleCategory vc ON vc.Id = v.TransportVehicleCategoryId
        WHERE e.IsDeleted = 0
          AND o.TransportOrderDate BETWEEN TransportOrderStartDate AND TransportOrderEndDate
          AND e.ExpenseDate BETWEEN ExpensesStartDate AND ExpensesEndDate) x
  WHERE (Region IS NULL OR FIND_IN_SET(x.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(x.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(x.VehiclePlateNumber, VehiclePlate))
    AND (TransportOrderNumber IS NULL OR TransportOrderNumber = '' OR x.TransportOrderNumber = TransportOrderNumber)
    AND (WaybillNumber IS NULL OR WaybillNumber = '' OR FIND_IN_SET(WaybillNumber, REPLACE(x.WaybillNumber, ', ', ',')))
    AND (VehicleType IS NULL OR FIND_IN_SET(x.TransportVehicleType, VehicleType))
    AND (ExpenseType IS NULL OR FIND_IN_SET(x.ExpenseType, ExpenseType))
    AND (ExpenseCategory IS NULL OR FIND_IN_SET('Milestone', ExpenseCategory) AND FIND_IN_SET('Milestone', x.ExpenseCategory)
         OR FIND_IN_SET('Settlement', ExpenseCategory) AND FIND_IN_SET('Settlement', x.ExpenseCategory)
         OR FIND_IN_SET('OwnedCost', ExpenseCategory) AND FIND_IN_SET('OwnedCost', x.ExpenseCategory))
    AND ReportUserWarehouseAllowed(UserID, x.WarehouseId)
  ORDER BY x.ExpenseDate, x.Id
  LIMIT skipRows, takeRows;
END$$
DELIMITER ;
