/*
 * Configures AutoMapper maps in both directions between material, material group and transport
 * request invitee entities and their web models. Entity-to-model maps flatten related entities
 * into display strings such as company names and the adding or inviting user's full name.
 * Model-to-entity maps skip navigation properties, owner and company ids, soft-delete flags and
 * record dates, so those keep whatever the destination entity already holds. The three methods
 * register maps only when called while the profile is built.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Materials;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Web.Models.TransportRequests;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        protected virtual void CreateMaterialMaps()
        {
            // Display names are read through navigation properties, which must be loaded for the
            // names to be filled; AutoMapper yields null rather than throwing when a navigation in
            // a MapFrom expression is null. The Available* lists are ignored and stay unset by
            // this map.
            CreateMap<Material, MaterialModel>()
                .ForMember(dest => dest.AvailableMaterialGroups, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableUnitOfMeasures, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCompanies, mo => mo.Ignore())

                .ForMember(dest => dest.MaterialGroupName, mo => mo.MapFrom(x => x.MaterialGroup.MaterialGroupDescription))
                .ForMember(dest => dest.UnitOfMeasureName, mo => mo.MapFrom(x => x.UnitOfMeasure.MeasureName))
                .ForMember(dest => dest.CompanyName, mo => mo.MapFrom(x => x.Company.CompanyName))
                .ForMember(dest => dest.CompanyId, mo => mo.MapFrom(x => x.CompanyId))
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()));
            // Only same-named scalar members are copied back. CompanyId, UnitOfMeasureId and
            // AddedByUserId are ignored, so mapping onto a new entity leaves them at defaults for
            // the caller to set.
            CreateMap<MaterialModel, Material>()
                .ForMember(dest => dest.IntegrationId, mo => mo.Ignore())
                .ForMember(dest => dest.MaterialGroup, mo => mo.Ignore())
                .ForMember(dest => dest.UnitOfMeasure, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyId, mo => mo.Ignore())
                .ForMember(dest => dest.Company, mo => mo.Ignore())
                .ForMember(dest => dest.UnitOfMeasureId, mo => mo.Ignore())
                .ForMember(dest => dest.UnitOfMeasure, mo => mo.Ignore())
                .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore());
        }

        protected virtual void CreateMaterialGroupMaps()
        {
            // Only the user's full name needs an explicit rule; the remaining members map by name.
            CreateMap<MaterialGroup, MaterialGroupModel>()
                .ForMember(dest => dest.AddedByUserFullName, mo => mo.MapFrom(x => x.AddedByUser.GetFullName()));
            // Ownership, soft-delete and timestamp members are ignored, so an edit posted through
            // the model cannot change them.
            CreateMap<MaterialGroupModel, MaterialGroup>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.AddedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyId, mo => mo.Ignore())
                .ForMember(dest => dest.Company, mo => mo.Ignore())
                .ForMember(dest => dest.RecordAddedDate, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore());
        }

        protected virtual void CreateTransportRequestInviteeMaps()
        {
            // The company name, request number and inviter's name come from three navigation
            // properties, each of which must be loaded.
            CreateMap<TransportRequestInvitee, TransportRequestInviteeModel>()
                .ForMember(dest => dest.InvitedCompanyName, mo => mo.MapFrom(x => x.InvitedCompany.CompanyName))
                .ForMember(dest => dest.TransportRequestNumber, mo => mo.MapFrom(x => x.TransportRequest.TransportRequestNumber))
                .ForMember(dest => dest.InvitedByUserFullName, mo => mo.MapFrom(x => x.InvitedByUser.GetFullName()));
            // Here RecordDeletedDate and RecordUpdateDate are ignored, so a round trip through the
            // model leaves both as stored.
            CreateMap<TransportRequestInviteeModel, TransportRequestInvitee>()
                .ForMember(dest => dest.InvitedCompany, mo => mo.Ignore())
                .ForMember(dest => dest.TransportRequest, mo => mo.Ignore())
                .ForMember(dest => dest.InvitedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.InvitedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.RecordDeletedDate, mo => mo.Ignore())
                .ForMember(dest => dest.RecordUpdateDate, mo => mo.Ignore());
        }
    }
}
