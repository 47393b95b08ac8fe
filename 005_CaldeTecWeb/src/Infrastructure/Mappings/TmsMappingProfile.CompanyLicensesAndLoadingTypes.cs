/*
 * Sets up two-way AutoMapper maps for company transportation licenses and for loading types.
 * Entity-to-model maps fill display-only text from related users, the company and the unit of
 * measure, leave the remaining display fields unset, and then run a post-mapping action type.
 * Model-to-entity maps skip navigation properties, so only the model's own values are copied.
 */
using System.Data.Entity;
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.Configuration;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Media;
using CaldeTec.Core.Domain.Messages;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.Transport;

namespace CaldeTec.Web.Infrastructure.Mappings {
    /// <summary>
    /// Represents AutoMapper mapping configuration
    /// </summary>
    public partial class TmsMappingProfile : Profile {
        #region Utilities

        protected virtual void CreateCompanyTransportationLicenseMaps() {
            // A missing uploader or approver gives an empty name. A missing date gives empty
            // strings. Present dates are written twice: "G" gives the culture's general date and
            // long time, and "s" gives the sortable yyyy-MM-ddTHH:mm:ss form. The ignored license
            // info, document URL and approval status name are left for
            // CompanyTransportationLicenseModelMappingAction, which runs after the member mapping.
            CreateMap<CompanyTransportationLicense, CompanyTransportationLicenseModel>()
                .ForMember(dest => dest.TransportationLicenseInfo, mo => mo.Ignore())
                .ForMember(dest => dest.DocumentUrl, mo => mo.Ignore())
                .ForMember(dest => dest.ApprovalStatusName, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyName, mo => mo.MapFrom(x => x.Company.CompanyName))
                .ForMember(dest => dest.UploadedByUserFullName, mo => mo.MapFrom(x => x.UploadedByUser != null ? x.UploadedByUser.GetFullName() : ""))
                .ForMember(dest => dest.UploadedDateFormatted, mo => mo.MapFrom(x => x.UploadedDate.HasValue ? x.UploadedDate.Value.ToString("G") : ""))
                .ForMember(dest => dest.UploadedDateRelativeFormat, mo => mo.MapFrom(x => x.UploadedDate.HasValue ? x.UploadedDate.Value.ToString("s") : ""))
                .ForMember(dest => dest.ApprovedByUserFullName, mo => mo.MapFrom(x => x.ApprovedByUser != null ? x.ApprovedByUser.GetFullName() : ""))
                .ForMember(dest => dest.ApprovedDateFormatted, mo => mo.MapFrom(x => x.ApprovedDate.HasValue ? x.ApprovedDate.Value.ToString("G") : ""))
                .ForMember(dest => dest.ApprovedDateRelativeFormat, mo => mo.MapFrom(x => x.ApprovedDate.HasValue ? x.ApprovedDate.Value.ToString("s") : ""))
                .AfterMap<CompanyTransportationLicenseModelMappingAction>();
            // Company, license, document and user navigations are ignored, so a mapped entity
            // keeps whatever related objects it already had.
            CreateMap<CompanyTransportationLicenseModel, CompanyTransportationLicense>()
                .ForMember(dest => dest.Company, mo => mo.Ignore())
                .ForMember(dest => dest.TransportationLicense, mo => mo.Ignore())
                .ForMember(dest => dest.Document, mo => mo.Ignore())
                .ForMember(dest => dest.UploadedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.ApprovedByUser, mo => mo.Ignore());
        }

        protected virtual void CreateLoadingTypeMaps() {
            // The selection lists and sub-type models are ignored, and so is the input control
            // type name. LoadingTypeModelMappingAction runs afterwards. UnitOfMeasureName reads
            // through the UnitOfMeasure navigation.
            CreateMap<LoadingType, LoadingTypeModel>()
                .ForMember(dest => dest.AvailableParents, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableSubs, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableUnitOfMeasures, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableInputTypes, mo => mo.Ignore())
                .ForMember(dest => dest.SubLoadingTypeModels, mo => mo.Ignore())
                .ForMember(dest => dest.InputControlTypeName, mo => mo.Ignore())
                .ForMember(dest => dest.UnitOfMeasureName, mo => mo.MapFrom(x => x.UnitOfMeasure.MeasureName))
                .AfterMap<LoadingTypeModelMappingAction>();
            // UnitOfMeasure is ignored, so mapping a model onto an entity never replaces its
            // unit-of-measure object.
            CreateMap<LoadingTypeModel, LoadingType>()
                .ForMember(dest => dest.UnitOfMeasure, mo => mo.Ignore());
        }
        #endregion
    }
}
