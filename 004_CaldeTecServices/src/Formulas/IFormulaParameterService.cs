using CaldeTec.Core;
using CaldeTec.Core.Domain.Formulas;

namespace CaldeTec.Services.Formulas
{
    /// <summary>
    /// FormulaParameter service interface
    /// </summary>
    public interface IFormulaParameterService
    {

        /// <summary>
        /// Besides the usual writes and lookups, this service exposes the Calculate methods below.
        /// </summary>
        void InsertFormulaParameter(FormulaParameter formulaParameter);

        void UpdateFormulaParameter(FormulaParameter formulaParameter);

        /// <summary>
        /// isHardDelete defaults to false. Callers must pass true for a hard delete.
        /// </summary>
        void DeleteFormulaParameter(FormulaParameter formulaParameter, bool isHardDelete = false);

        FormulaParameter GetFormulaParameterById(int formulaParameterId);

        /// <summary>
        /// Only showDeleted and paging can be set. Defaults ask for page 0 with int.MaxValue as
        /// page size.
        /// </summary>
        IPagedList<FormulaParameter> GetFormulaParameters(bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Calculate wage deduction
        /// </summary>
        decimal CalculateWageDeduction(string query, params object[] parameters);


        /// <summary>
        /// Calculate fuel difference
        /// </summary>
        decimal CalculateFuelDifference(string query, params object[] parameters);


        /// <summary>
        /// Calculate toll fee
        /// </summary>
        decimal CalculateTollFee(string query, params object[] parameters);


        /// <summary>
        /// Calculate service bonus
        /// </summary>
        decimal CalculateServiceBonus(string query, params object[] parameters);

        /// <summary>
        /// Calculate wage
        /// </summary>
        decimal CalculateWage(string query, params object[] parameters);

        /// <summary>
        /// Calculate Kilometer Bonus
        /// </summary>
        decimal CalculateKilometerBonus(string query, params object[] parameters);


        /// <summary>
        /// Calculate promotion bonus
        /// </summary>
        decimal CalculatePromotionBonus(string query, params object[] parameters);


    }
}
