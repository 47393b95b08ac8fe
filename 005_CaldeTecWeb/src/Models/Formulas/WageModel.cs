/*
 * Simulation view model for wage formulas, which adds vehicle type, vehicle category and region
 * choices to the shared simulation fields.
 */
using System.Collections.Generic;
using CaldeTec.Web.Framework;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Formulas
{
	public class WageModel : FormulaSimulateBaseModel
	{
		/// <summary>
		/// Each of the three choices follows one pattern: an int id bound to the selection, a
		/// matching IdDescription string for its text, and an Available list of SelectListItem
		/// entries for the dropdown.
		/// </summary>
		[AppResourceDisplayName("Web.Bonus.Fields.Search.TransportVehicleType")]
		public int TransportVehicleTypeId { get; set; }
		public string TransportVehicleTypeIdDescription { get; set; }
		
		[AppResourceDisplayName("Web.CustomerRateCard.Fields.TransportVehicleCategory")]
		public int TransportVehicleCategoryId { get; set; }
		public string TransportVehicleCategoryIdDescription { get; set; }
		
		[AppResourceDisplayName("Web.Formulas.Fields.Region")]
		public int RegionId { get; set; }
		public string RegionIdDescription { get; set; }
		
		public IList<SelectListItem> AvailableTransportVehicleTypes { get; set; }
		public IList<SelectListItem> AvailableTransportVehicleCategories { get; set; }
		public IList<SelectListItem> AvailableRegions { get; set; }

		public WageModel() : base()
		{
		}
	}
}
