-- Advance payment to vehicle owners (report TransportVehicleAdvancePayment): per clearance
-- balance dated in the range, the clearance amount, its VAT (20 %) and the advance, the given
-- percentage of the amount, with the account's default bank account. Columns in the Excel
-- export's order.
DROP PROCEDURE IF EXISTS ReportInfo_TransportVehicleAdvancePaymentList;
DROP PROCEDURE IF EXISTS ReportView_TransportVehicleAdvancePaymentList;
DELIMITER $$
-- The number of rows the list shows.
CREATE PROCEDURE ReportInfo_TransportVehicleAdvancePaymentList(IN StartDate datetime, IN EndDate datetime, IN Region text,
  IN Warehouse text, IN VehiclePlate text, IN AdvancePaymentPercentage int, IN UserID int)
BEGIN
  SELECT COUNT(*) FROM ReportClearanceBalance x
  WHERE x.TransportVehicleClearanceDate BETWEEN StartDate AND EndDate
    AND (Region IS NULL OR FIND_IN_SET(x.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(x.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(x.PlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, x.WarehouseId);
END$$

CREATE PROCEDURE ReportView_TransportVehicleAdvancePaymentList(IN StartDate datetime, IN EndDate datetime, IN Region text,
  IN Warehouse text, IN VehiclePlate text, IN AdvancePaymentPercentage int, IN UserID int, IN PageSize int, IN PageNumber int)
BEGIN
  DECLARE skipRows int DEFAULT IF(PageSize IS NULL, 0, (GREATEST(IFNULL(PageNumber, 1), 1) - 1) * PageSize);
  DECLARE takeRows int DEFAULT IFNULL(PageSize, 2147483647);
  SELECT x.TransportVehicleClearanceDate AS ExpenseDate, x.Region, x.Warehouse, x.PlateNumber, x.VehicleType, x.VehicleCategory,
         x.VehicleOwnership, x.Company AS CarrierCompany, x.LicenseOwnerName, x.AccountingCode, x.TotalClearanceAmount AS ClearanceAmount,
         ROUND(x.TotalClearanceAmount * 0.20, 2) AS ClearanceVAT, ROUND(x.TotalClearanceAmount * AdvancePaymentPercentage / 100, 2) AS AdvanceAmount,
         ba.BankAccountIban, bk.BankName
  FROM ReportClearanceBalance x
  LEFT JOIN BankAccount ba ON ba.Id = (SELECT cb.BankAccount_Id FROM CurrentAccountBankAccount cb JOIN BankAccount b2 ON b2.Id = cb.BankAccount_Id
                                       WHERE cb.CurrentAccount_Id = x.CurrentAccountId AND b2.IsDeleted = 0 ORDER BY b2.IsDefault DESC, b2.Id LIMIT 1)
  LEFT JOIN Bank bk ON bk.Id = ba.BankId
  WHERE x.TransportVehicleClearanceDate BETWEEN StartDate AND EndDate
    AND (Region IS NULL OR FIND_IN_SET(x.Region, Region))
    AND (Warehouse IS NULL OR FIND_IN_SET(x.Warehouse, Warehouse))
    AND (VehiclePlate IS NULL OR FIND_IN_SET(x.PlateNumber, VehiclePlate))
    AND ReportUserWarehouseAllowed(UserID, x.WarehouseId)
  ORDER BY x.TransportVehicleClearanceDate, x.PlateNumber, x.BalanceId
  LIMIT skipRows, takeRows;
END$$
DELIMITER ;
