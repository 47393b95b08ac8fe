/*
 * Registers AutoMapper maps, in both directions, between bonus and bonus-detail entities and their
 * web models. The entity-to-model maps build nested models by calling ToModel on related objects
 * and on each collection element. The model-to-entity maps ignore navigation objects, audit
 * fields, the deletion flag and child collections, so only the remaining properties are copied
 * back.
 */
using AutoMapper;
using System.Linq;

using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Web.Models.Payments;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.UserManagement;
using CaldeTec.Services.Users;
using CaldeTec.Web.Infrastructure.Mappings;
using CaldeTec.Services.TransportDestinations;
using Melritor.Observer;
using CaldeTec.Core;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        // Payments -- start

        #region Bonus Detail

        protected virtual void CreateBonusDetailMaps()
        {
            // BonusAmounts is converted element by element through ToModel. The ignored names,
            // types and selection lists stay unset, so the caller has to fill them.
            this.CreateMap<BonusDetail, BonusDetailModel>()
                .ForMember(dest => dest.Bonus, mo => mo.Ignore())
                .ForMember(dest => dest.BonusName, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableBonusTypeList, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableTransportVehicleTypeList, mo => mo.Ignore())
                .ForMember(dest => dest.BonusType, mo => mo.Ignore())
                .ForMember(dest => dest.BonusTypeName, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleTypeName, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleCategoryName, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUser, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUserFullName, mo => mo.Ignore())
                .ForMember(dest => dest.BonusAmounts, mo => mo.MapFrom(x => x.BonusAmounts.Select(a => a.ToModel<BonusAmount, BonusAmountModel>())));

            // IsDeleted, CreatedUserId, UpdatedOn and BonusAmounts are ignored. Mapping a posted
            // model onto an existing entity therefore keeps those values, and the amounts are
            // never rebuilt from the model.
            this.CreateMap<BonusDetailModel, BonusDetail>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.Bonus, mo => mo.Ignore())
                .ForMember(dest => dest.BonusType, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleType, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.BonusAmounts, mo => mo.Ignore());
        }

        #endregion -- end


        #region Bonus

        /// <summary>
        /// Like CreateBonusDetailMaps, this only registers maps. It is virtual, so a derived
        /// profile can replace it.
        /// </summary>
        protected virtual void CreateBonusMaps()
        {
            // Soft-deleted details are filtered out: a bonus with three details, one of them
            // IsDeleted, maps to two detail models. CreatedOn becomes a display string with a
            // two-digit day and month and a four-digit year, separated by dots.
            this.CreateMap<Bonus, BonusModel>()
                .ForMember(dest => dest.AvailableTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestination, mo => mo.MapFrom(x => x.TransportDestination.ToModel<TransportDestination, TransportDestinationModel>()))
                .ForMember(dest => dest.CreatedUserFullName, mo => mo.MapFrom(x => x.CreatedUser.GetFullName()))
                .ForMember(dest => dest.CreatedUser, mo => mo.MapFrom(x => x.CreatedUser.ToModel<User, UserModel>()))
                .ForMember(dest => dest.BonusDetails, mo => mo.MapFrom(x => x.BonusDetails.Where(b => !b.IsDeleted).Select(b => b.ToModel<BonusDetail, BonusDetailModel>())))
                .ForMember(dest => dest.CreatedOn, mo => mo.MapFrom(src => src.CreatedOn.ToString("dd.MM.yyyy")))
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore());

            // CreatedOn is a formatted string on the model and is ignored here, so it is never
            // parsed back into the entity.
            this.CreateMap<BonusModel, Bonus>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.TransportDestination, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedUser, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.BonusDetails, mo => mo.Ignore());
        }

        #endregion
    }
}
