/*
 * Writes a transport vehicle view model back into the entity in three steps. It updates depot
 * assignments, records a new current-account assignment when the account changes, and switches the
 * active trailer. Account and trailer assignments are appended as history rows rather than
 * overwritten, and each new row is stamped with the current user's id and the local time.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core;
using CaldeTec.Services.TransportVehicles.Abstract;
using CaldeTec.Web.Models.TransportVehicles;
using System;
using System.Linq;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Core.Domain.TransportDestinations;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class TransportVehicleEntityMappingAction : IMappingAction<TransportVehicleModel, TransportVehicle>
    {
        public void Process(TransportVehicleModel source, TransportVehicle destination, ResolutionContext context)
        {
            var _workContext = EngineContext.Current.Resolve<IWorkContext>();
            var _transportDestinationTypeService = EngineContext.Current.Resolve<ITransportDestinationTypeService>();
            var _transportDestinationService = EngineContext.Current.Resolve<ITransportDestinationService>();
            var _transportVehicleDestinationService = EngineContext.Current.Resolve<ITransportVehicleDestinationService>();

            // An empty depot selection skips this step, so existing depot assignments stay
            // untouched.
            if (source.SelectedTransportDestinationIds.Count > 0)
            {
                // The depot type is whichever type the service returns first. Only destinations of
                // that type in the current user's company are updated.
                var depotTransportDestinationType = _transportDestinationTypeService.GetTransportDestinationTypes().FirstOrDefault();
                foreach (var depot in _transportDestinationService.GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId, transportDestinationTypeId: depotTransportDestinationType.Id))
                {
                    var depotWarehouse = destination.TransportVehicleDestinations.FirstOrDefault(x => x.TransportDestinationId == depot.Id);

                    if (source.SelectedTransportDestinationIds.Contains(depot.Id))
                    {
                        if (depotWarehouse == null)
                        {
                            destination.TransportVehicleDestinations.Add(new TransportVehicleDestination
                            {
                                TransportVehicleId = source.Id,
                                TransportDestinationId = depot.Id,
                                AssignmentDate = DateTime.Now,
                                AssignmentUserId = _workContext.CurrentUser.Id
                            });
                        }
                    }
                    else
                    {
                        if (depotWarehouse != null) // remove
                        {
                            // Removed assignments are both taken out of the collection and deleted
                            // through the service.
                            destination.TransportVehicleDestinations.Remove(depotWarehouse);
                            _transportVehicleDestinationService.DeleteTransportVehicleDestination(depotWarehouse);
                        }
                    }

                }
            }

            // The latest row by EffectiveDate is the current account. A new row is added only if
            // there is none or its account differs, and the model's CurrentAccountModel must not
            // be null.
            var transportVehicleCurrentAccount = destination.TransportVehicleCurrentAccounts.OrderByDescending(x => x.EffectiveDate).FirstOrDefault();

            if (transportVehicleCurrentAccount == null
                || transportVehicleCurrentAccount.CurrentAccountId != source.CurrentAccountModel.Id)
            {
                destination.TransportVehicleCurrentAccounts.Add(new TransportVehicleCurrentAccount
                {
                    TransportVehicleId = source.Id,
                    CurrentAccountId = source.CurrentAccountModel.Id,
                    EffectiveDate = DateTime.Now,
                    AssignedUserId = _workContext.CurrentUser.Id,
                    AssignedDate = DateTime.Now
                });
            }

            // The current trailer is the most recently assigned row that is still active.
            var transportVehicleTrailer = destination.TransportVehicleTrailers.OrderByDescending(x => x.AssignmentDate).Where(x => x.IsActive).FirstOrDefault();

            if (source.TrailerId.HasValue)
            {
                // For example, if trailer 7 is active and trailer 9 is selected, an active row for
                // 9 is added and the row for 7 is deactivated. Selecting 7 again changes nothing.
                if (transportVehicleTrailer == null || transportVehicleTrailer.TrailerId != source.TrailerId.Value)
                {
                    destination.TransportVehicleTrailers.Add(new TransportVehicleTrailer
                    {
                        TransportVehicleId = source.Id,
                        TrailerId = source.TrailerId.Value,
                        AssignmentDate = DateTime.Now,
                        AssignmentUserId = _workContext.CurrentUser.Id,
                        IsActive = true
                    });

                    // This holds only when an earlier active row exists, since the outer test
                    // already guarantees a different trailer in that case.
                    if (transportVehicleTrailer != null && transportVehicleTrailer.TrailerId != source.TrailerId.Value)
                    {
                        transportVehicleTrailer.IsActive = false;
                    }
                }
            }
            else
            {
                // Clearing the trailer in the model deactivates the current assignment without
                // adding a new one.
                if (transportVehicleTrailer != null)
                {
                    transportVehicleTrailer.IsActive = false;
                }
            }
        }
    }
}
