/*
 * Prepares formula and formula list models and loads a formula simulate model; all three methods
 * return void.
 */
using CaldeTec.Web.Models.Formulas;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IFormulaModelFactory
    {
        void PrepareFormulaModel(FormulaModel model);
        void PrepareFormulaListModel(FormulaListModel model);
        void LoadFormulateSimulateModel(FormulaSimulateModel model);
    }
}
