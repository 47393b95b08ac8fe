/*
 * Registers AutoMapper maps in both directions for dashboard panels and for the links between
 * panels and users. The entity-to-model maps flatten related users, the panel title and the
 * company into display strings, and render each timestamp twice. The model-to-entity maps leave
 * audit stamps and navigation references unset, so a posted model carries only editable values.
 */
using CaldeTec.Core.Domain.Dashboard;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.DashboardPanels;
using AutoMapper;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile 
    {
        protected virtual void CreateDashboardPanelMaps()
        {
            // AvailableColumns is ignored because the entity has nothing to fill it. "G" gives the
            // culture's short date with long time, while "s" gives a culture-invariant
            // yyyy-MM-ddTHH:mm:ss string. A null UpdatedOn becomes an empty string in both of its
            // members rather than null.
            CreateMap<DashboardPanel, DashboardPanelModel>()
                .ForMember(dest => dest.AvailableColumns, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
                .ForMember(dest => dest.CreatedOnFormatted, mo => mo.MapFrom(x => x.CreatedOn.ToString("G")))
                .ForMember(dest => dest.CreatedOnRelativeFormat, mo => mo.MapFrom(x => x.CreatedOn.ToString("s")))
                .ForMember(dest => dest.UpdatedOnFormatted, mo => mo.MapFrom(x => x.UpdatedOn.HasValue ? x.UpdatedOn.Value.ToString("G") : ""))
                .ForMember(dest => dest.UpdatedOnRelativeFormat, mo => mo.MapFrom(x => x.UpdatedOn.HasValue ? x.UpdatedOn.Value.ToString("s") : ""));

            // Ownership flags, creation and update stamps and user references are ignored. Mapping
            // onto an existing entity therefore keeps their current values, and a new entity keeps
            // its defaults.
            CreateMap<DashboardPanelModel, DashboardPanel>()
                .ForMember(dest => dest.IsForOwnerAdmin, mo => mo.Ignore())
                .ForMember(dest => dest.IsForOwnerEmployee, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        protected virtual void CreateDashboardPanelUserMaps()
        {
            CreateMap<DashboardPanelUser, DashboardPanelUserModel>()
                .ForMember(dest => dest.DashboardPanelTitle, mo => mo.MapFrom(x => x.DashboardPanel.PanelTitle))
                .ForMember(dest => dest.UserFullName, mo => mo.MapFrom(x => x.User.GetFullName()))
                .ForMember(dest => dest.UserCompanyName, mo => mo.MapFrom(x => x.User.Company.CompanyName))
                .ForMember(dest => dest.CreatedOnFormatted, mo => mo.MapFrom(x => x.CreatedOn.ToString("G")))
                .ForMember(dest => dest.CreatedOnRelativeFormat, mo => mo.MapFrom(x => x.CreatedOn.ToString("s")));

            // Only scalar values come from the model; the panel and user references and CreatedOn
            // are left for the caller to set.
            CreateMap<DashboardPanelUserModel, DashboardPanelUser>()
                .ForMember(dest => dest.DashboardPanel, mo => mo.Ignore())
                .ForMember(dest => dest.User, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore());
        }

    }
}
