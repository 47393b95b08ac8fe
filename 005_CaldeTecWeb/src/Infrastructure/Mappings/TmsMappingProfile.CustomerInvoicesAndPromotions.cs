/*
 * Registers AutoMapper maps in both directions between customer invoices, invoice items and
 * promotions and their view models. The entity-to-model maps flatten related entities such as
 * users, statuses, regions and vehicles into single display strings. The invoice and item maps
 * also run a mapping action after the members are copied. The model-to-entity maps ignore deletion
 * flags, audit timestamps, creator and updater references and child collections. Mapping a posted
 * model onto an existing entity therefore leaves those values as they already were on that entity.
 */
#region

using AutoMapper;
using CaldeTec.Web.Models.Customers;
using CaldeTec.Web.Models.Materials;
using CaldeTec.Web.Models.Promotions;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Customers;
using CaldeTec.Core.Domain.Promotions;
using CaldeTec.Services;
using CaldeTec.Services.Helpers;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Settings;

#endregion

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Builds both directions of the invoice mapping. AvailableAccountingSoftwareStatuses is
        /// ignored, so the mapper writes nothing to it, and any list of choices must be set by
        /// other code.
        /// </summary>
        protected virtual void CreateCustomerInvoiceMaps()
        {
            // Each MapFrom reads one value through a navigation property. The full name comes from
            // InvoiceCreatedByUser, and the status name comes from
            // AccountingSoftwareStatus.StatusDescription.
            CreateMap<CustomerInvoice, CustomerInvoiceModel>()
                .ForMember(dest => dest.AvailableAccountingSoftwareStatuses, mo => mo.Ignore())
                .ForMember(dest => dest.InvoiceCreatedByUserFullName,
                    mo => mo.MapFrom(x => x.InvoiceCreatedByUser.GetFullName()))
                .ForMember(dest => dest.AccountingSoftwareStatusName,
                    mo => mo.MapFrom(x => x.AccountingSoftwareStatus.StatusDescription))
                .AfterMap<CustomerInvoiceModelMappingAction>();

            // The creator, status object and CustomerInvoiceItems collection are ignored here. A
            // mapped model cannot change who created the invoice or its item list, so items have
            // to be saved through the item maps.
            CreateMap<CustomerInvoiceModel, CustomerInvoice>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CustomerClearance, mo => mo.Ignore())
                .ForMember(dest => dest.InvoiceCreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.InvoiceCreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.AccountingSoftwareStatus, mo => mo.Ignore())
                .ForMember(dest => dest.CustomerInvoiceItems, mo => mo.Ignore());
        }

        protected virtual void CreateCustomerInvoiceItemMaps()
        {
            // CustomerInvoiceNumber is copied from the parent invoice's InvoiceNumber. This lets
            // an item model show its invoice without loading the whole invoice model.
            CreateMap<CustomerInvoiceItem, CustomerInvoiceItemModel>()
                .ForMember(dest => dest.CustomerInvoiceNumber,
                    mo => mo.MapFrom(x => x.CustomerInvoice.InvoiceNumber))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName,
                    mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
                .AfterMap<CustomerInvoiceItemModelMappingAction>();

            // The creation and update timestamps and user references are ignored. Mapping onto a
            // stored item keeps its audit trail, while a newly created destination keeps these at
            // their defaults until set elsewhere.
            CreateMap<CustomerInvoiceItemModel, CustomerInvoiceItem>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        protected virtual void CreatePromotionMaps()
        {
            // The MaterialProductGroup object is ignored on the model side, and only its
            // ProductGroupName reaches MaterialProductGroupName. The other MapFrom calls likewise
            // flatten each related entity to one text field.
            CreateMap<Promotion, PromotionModel>()
                .ForMember(dest => dest.CreatedByUserFullName,
                    mo => mo.MapFrom(x => x.CreadtedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName,
                    mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()))
                .ForMember(dest => dest.PromotionTypeName, mo => mo.MapFrom(x => x.PromotionType.Name))
                .ForMember(dest => dest.RegionName, mo => mo.MapFrom(x => x.Region.Name))
                .ForMember(dest => dest.TransportDestinationName,
                    mo => mo.MapFrom(x => x.TransportDestination.DestinationName))
                .ForMember(dest => dest.TransportVehicleTypeName,
                    mo => mo.MapFrom(x => x.TransportVehicleType.VehicleTypeDescription))
                .ForMember(dest => dest.TransportVehicleCategoryName,
                    mo => mo.MapFrom(x => x.TransportVehicleCategory.CategoryDescription))
                .ForMember(dest => dest.TransportVehiclePlateNumber,
                    mo => mo.MapFrom(x => x.TransportVehicle.VehiclePlateNumber))
                .ForMember(dest => dest.MaterialProductGroupName,
                    mo => mo.MapFrom(x => x.MaterialProductGroup.ProductGroupName))
                .ForMember(dest => dest.MaterialProductGroup, mo => mo.Ignore());

            // As with invoice items, the audit fields and the CreadtedByUser and LastUpdatedByUser
            // references are ignored. Their values on the destination promotion stay unchanged by
            // this map.
            CreateMap<PromotionModel, Promotion>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreadtedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreadtedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }
    }
}
