/*
 * Simulation view model for toll fee formulas that adds nothing to the shared base fields.
 */
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Formulas
{
	public class TollFeeModel : FormulaSimulateBaseModel
	{
		public TollFeeModel() : base()
		{
		}
	}
}
