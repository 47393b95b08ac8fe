-- Clears the default flag of every bank account but the given one and records who changed it
-- (BankAccountService.SetDefaultBankAccount; the same as its LINQ fallback).
DROP PROCEDURE IF EXISTS SP_SetDefaultBankAccount;
CREATE PROCEDURE SP_SetDefaultBankAccount(IN bankAccountId INT, IN currentUserId INT)
BEGIN
    UPDATE BankAccount b
    SET b.IsDefault = 0, b.LastUpdatedByUserId = currentUserId, b.RecordUpdateDate = NOW()
    WHERE b.Id <> bankAccountId;
END
