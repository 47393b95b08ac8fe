/*
 * Declares storage and search for Formula records, plus reading and setting the default formula.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Formulas;

namespace CaldeTec.Services.Formulas
{
    public interface IFormulaService
    {

        void InsertFormula(Formula formula);

        void UpdateFormula(Formula formula);

        void DeleteFormula(Formula formula, bool isHardDelete = false);

        Formula GetFormulaById(int formulaId);

        Formula GetDefaultFormula();

        IPagedList<Formula> GetFormulas(string formulaName = null,
            int? transportDestinationId = null, int? transportVehicleTypeId = null, bool? isDefault = null, bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Takes the id of the formula to make the default, not the Formula object, so the caller
        /// need not load it first.
        /// </summary>
        void SetDefaultFormula(int defaultFormulaId);
    }
}
