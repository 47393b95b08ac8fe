/*
 * Defines the AutoMapper maps between the transport order vehicle entity and its web model, as one
 * part of a partial mapping profile. The entity-to-model map flattens related records into display
 * fields. The model-to-entity map copies the remaining members by name but leaves the entity's
 * navigation properties and its assignment, deletion and update audit fields unchanged. The
 * Available selection lists on the model are ignored, so the code that builds the model must fill
 * them after mapping.
 */
using AutoMapper;

using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.TransportOrders;
 

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {

#region Utilities

        
#region Transport Order Vehicle Factories

        /// <summary>
        /// Create Transport Order Vehicle Factories
        /// </summary>
        protected virtual void CreateTransportOrderVehicleMaps()
        {
            // The forward map turns navigation properties into flat text for display. For example,
            // the order number comes from TransportOrder and the vehicle and trailer plates come
            // from their own records. Full names come from GetFullName on the first driver, the
            // second driver, the assigning user and the deleting user, and the phone fields come
            // from each driver's MobilePhone. The Available lists are ignored here because
            // AutoMapper has no source member to fill them from, and ignoring them keeps them out
            // of configuration checks for unmapped members.
            this.CreateMap<TransportOrderVehicle, TransportOrderVehicleModel>()
             .ForMember(dest => dest.AvailableTransportVehicles, mo => mo.Ignore())
             .ForMember(dest => dest.AvailableDriverUsers, mo => mo.Ignore())
             .ForMember(dest => dest.AvailableSecondDriverUsers, mo => mo.Ignore())             
             .ForMember(dest => dest.AvailableCurrencies, mo => mo.Ignore())
             .ForMember(dest => dest.AvailableTrailers, mo => mo.Ignore())
             .ForMember(dest => dest.TransportOrderNumber, mo => mo.MapFrom(x => x.TransportOrder.TransportOrderNumber))
             .ForMember(dest => dest.TransportVehiclePlateNumber, mo => mo.MapFrom(x => x.TransportVehicle.VehiclePlateNumber))                
             .ForMember(dest => dest.TrailerPlateNumber, mo => mo.MapFrom(x => x.Trailer.PlateNumber))
             .ForMember(dest => dest.DriverUserFullName, mo => mo.MapFrom(x => x.DriverUser.GetFullName()))
             .ForMember(dest => dest.DriverUserPhone, mo => mo.MapFrom(x => x.DriverUser.MobilePhone))
             .ForMember(dest => dest.SecondDriverUserFullName, mo => mo.MapFrom(x => x.SecondDriverUser.GetFullName()))
             .ForMember(dest => dest.SecondDriverUserPhone, mo => mo.MapFrom(x => x.SecondDriverUser.MobilePhone))
             .ForMember(dest => dest.VehicleAssignedByUserFullName, mo => mo.MapFrom(x => x.VehicleAssignedByUser.GetFullName()))
             .ForMember(dest => dest.RecordDeletedByUserFullName, mo => mo.MapFrom(x => x.RecordDeletedByUser.GetFullName()))
             ;

            //Defined this map separately to ignore the association in the reverse direction
            this.CreateMap<TransportOrderVehicleModel, TransportOrderVehicle>()
             .ForMember(dest => dest.TransportOrder, mo => mo.Ignore())
             .ForMember(dest => dest.Trailer, mo => mo.Ignore())
             .ForMember(dest => dest.TransportVehicle, mo => mo.Ignore())
             .ForMember(dest => dest.TransportOrderVehicleRoutes, mo => mo.Ignore())
             .ForMember(dest => dest.DriverUser, mo => mo.Ignore())
             .ForMember(dest => dest.SecondDriverUser, mo => mo.Ignore())
             .ForMember(dest => dest.VehicleAssignedByUserId, mo => mo.Ignore())
             .ForMember(dest => dest.VehicleAssignedByUser, mo => mo.Ignore())
             .ForMember(dest => dest.VehicleAssignedDate, mo => mo.Ignore())
             .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
             .ForMember(dest => dest.RecordDeleteDate, mo => mo.Ignore())
             .ForMember(dest => dest.RecordDeletedByUserId, mo => mo.Ignore())
             .ForMember(dest => dest.RecordDeletedByUser, mo => mo.Ignore())
             .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore())
             ;

        }
#endregion

#endregion
    }
}
