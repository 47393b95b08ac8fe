/*
 * Simulation view model for service bonus formulas, which adds a chosen transport destination id,
 * its description text and the list of selectable destinations to the shared simulation fields.
 */
using System.Collections.Generic;
using CaldeTec.Web.Framework;
using System.Web.Mvc;

namespace CaldeTec.Web.Models.Formulas
{
	public class ServiceBonusModel : FormulaSimulateBaseModel
	{
		[AppResourceDisplayName("Web.Bonus.Fields.Search.TransportDestination")]
		public int TransportDestinationId { get; set; }
		public string TransportDestinationIdDescription { get; set; }
		public IList<SelectListItem> AvailableTransportDestinations { get; set; }

		public ServiceBonusModel() : base()
		{
		}
	}
}
