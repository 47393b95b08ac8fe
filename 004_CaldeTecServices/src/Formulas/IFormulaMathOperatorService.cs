/*
 * Declares insert, update, delete and lookup operations for FormulaMathOperator records. The paged
 * listing filters only by showDeleted, and a delete asks for a hard delete only when isHardDelete
 * is true.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Formulas;

namespace CaldeTec.Services.Formulas
{
    public interface IFormulaMathOperatorService
    {

        void InsertFormulaMathOperator(FormulaMathOperator formulaMathOperator);

        void UpdateFormulaMathOperator(FormulaMathOperator formulaMathOperator);

        void DeleteFormulaMathOperator(FormulaMathOperator formulaMathOperator, bool isHardDelete = false);

        FormulaMathOperator GetFormulaMathOperatorById(int formulaMathOperatorId);

        IPagedList<FormulaMathOperator> GetFormulaMathOperators(bool showDeleted = false,
            int pageIndex = 0, int pageSize = int.MaxValue);
    }
}
