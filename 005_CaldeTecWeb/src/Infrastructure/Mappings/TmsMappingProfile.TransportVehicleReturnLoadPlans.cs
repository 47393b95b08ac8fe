/*
 * Defines both directions of the AutoMapper mapping between a vehicle return load plan entity and
 * its web model, as one part of the shared mapping profile. Members not listed map by matching
 * names. Each listed member is skipped, so the mapper leaves it unset on a new object or keeps its
 * current value on an existing one.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services;
using CaldeTec.Web.Models.Accounting;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Web.Models.Settings;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.Users;
using Newtonsoft.Json;
using System.Web.Mvc;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Adds both maps to this profile, so it must run while the profile is being configured,
        /// before any mapping is done.
        /// </summary>
        protected virtual void CreateTransportVehicleReturnLoadPlanMaps()
        {
            // The skipped model members are dropdown lists, vehicle descriptions and order
            // numbers, which the mapper never fills from the entity.
            this.CreateMap<TransportVehicleReturnLoadPlan, TransportVehicleReturnLoadPlanModel>()
                .ForMember(dest => dest.AvailableReturnTransportOrders, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableReturnTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.CurrentTransportOrderLastUnloadingDestination, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleInfo, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleInfo, mo => mo.Ignore())
                .ForMember(dest => dest.CurrentTransportOrderNumber, mo => mo.Ignore())
                .ForMember(dest => dest.ReturnTransportOrderNumber, mo => mo.Ignore());

            // The vehicle and current order keys, and all navigation properties, are skipped so
            // that an existing entity keeps them. The return order and destination keys are not
            // skipped and are copied from the model.
            this.CreateMap<TransportVehicleReturnLoadPlanModel, TransportVehicleReturnLoadPlan>()
                .ForMember(dest => dest.TransportVehicleId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleId, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicle, mo => mo.Ignore())
                .ForMember(dest => dest.CurrentTransportOrderId, mo => mo.Ignore())
                .ForMember(dest => dest.CurrentTransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.ReturnTransportOrder, mo => mo.Ignore())
                .ForMember(dest => dest.ReturnTransportDestination, mo => mo.Ignore());
        }
    }
}
