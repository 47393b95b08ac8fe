/*
 * Simulation view model for wage deduction formulas that adds nothing to the shared base fields.
 */
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Formulas
{
	public class WageDeductionModel : FormulaSimulateBaseModel
	{
		public WageDeductionModel() : base()
		{
		}
	}
}
