-- Clears the default flag of every formula but the given one (FormulaService.SetDefaultFormula;
-- the same as its LINQ fallback).
DROP PROCEDURE IF EXISTS SP_SetDefaultFormula;
CREATE PROCEDURE SP_SetDefaultFormula(IN formulaId INT, IN currentUserId INT)
BEGIN
    UPDATE Formula f
    SET f.IsDefault = 0, f.LastUpdatedByUserId = currentUserId, f.UpdatedOn = NOW()
    WHERE f.Id <> formulaId;
END
