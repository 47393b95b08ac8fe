/*
 * Fills the display fields of a formula view model from its transport destination, and lists the
 * ids of the formula's mapped parameters.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Services.Formulas;
using CaldeTec.Web.Models.Formulas;
using System.Linq;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class FormulaModelMappingAction : IMappingAction<Formula, FormulaModel>
    {
        public void Process(Formula source, FormulaModel destination, ResolutionContext context)
        {
            if (source.TransportDestination != null)
            {
                // Produces "Name (Town / City)". The destination's Town and City must be set or
                // this line throws.
                destination.TransportDestinationInfo = string.Format("{0} ({1} / {2})", source.TransportDestination.DestinationName, source.TransportDestination.Town.TownName, source.TransportDestination.City.CityName);

                if (source.TransportDestination.Regions.Count > 0)
                {
                    // RegionId takes only the first region, while RegionName lists all of them
                    // joined by ", ".
                    destination.RegionId = source.TransportDestination.Regions.FirstOrDefault().Id;
                    destination.RegionName = string.Join(", ", source.TransportDestination.Regions.Select(x => x.Name));
                }
            }

            // With no mappings, FormulaParameterIds is left as it was. If it stays null,
            // FormulaEntityMappingAction skips its update on the way back and keeps the existing
            // mappings.
            if (source.FormulaParameterMappings.Count > 0)
            {
                destination.FormulaParameterIds = source.FormulaParameterMappings.Select(x => x.Id).ToList();
            }
        }
    }
}
