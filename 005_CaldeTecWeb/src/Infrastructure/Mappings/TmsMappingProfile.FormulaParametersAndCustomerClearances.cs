/*
 * Defines AutoMapper maps in both directions between formula-parameter and customer-clearance
 * entities and their web models. Entity-to-model maps flatten linked users, company, customer and
 * warehouse into display names. Model-to-entity maps skip audit, approval, deletion and navigation
 * members, so those values are not taken from a posted model. Each method registers its maps only
 * when called, and a derived profile can override either one.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Formulas;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Registers both directions of the formula-parameter map; being virtual, a derived profile
        /// can replace them.
        /// </summary>
        protected virtual void CreateFormulaParameterMaps()
        {
            // Flattens the creating and last-updating users into full-name strings through
            // GetFullName.
            CreateMap<FormulaParameter, FormulaParameterModel>()
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.LastUpdatedByUserFullName, mo => mo.MapFrom(x => x.LastUpdatedByUser.GetFullName()));

            // Ignored members are left untouched, so when mapping onto a loaded entity its
            // deletion flag, timestamps and user links keep their stored values rather than being
            // overwritten from the form.
            CreateMap<FormulaParameterModel, FormulaParameter>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.UpdatedOn, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.LastUpdatedByUser, mo => mo.Ignore());
        }

        protected virtual void CreateCustomerClearanceMaps()
        {
            // The Available lists, invoice list, name and number collections and formatted total
            // are ignored here, so member mapping leaves them unset; the after-map action runs
            // once the other members are copied.
            CreateMap<Core.Domain.Customers.CustomerClearance, Models.Customers.CustomerClearanceModel>()
                .ForMember(dest => dest.AvailableCompanies, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableCustomers, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableUnitOfMeasures, mo => mo.Ignore())
                .ForMember(dest => dest.CustomerInvoiceListModel, mo => mo.Ignore())
                .ForMember(dest => dest.ClearanceRegionNames, mo => mo.Ignore())
                .ForMember(dest => dest.ClearanceTransportDestinationNames, mo => mo.Ignore())
                .ForMember(dest => dest.ClearanceTransportOrderNumbers, mo => mo.Ignore())
                .ForMember(dest => dest.FormattedTotalClearanceAmount, mo => mo.Ignore())
                .ForMember(dest => dest.CompanyName, mo => mo.MapFrom(x => x.Company.CompanyName))
                .ForMember(dest => dest.CustomerName, mo => mo.MapFrom(x => x.Customer.CustomerName))
                .ForMember(dest => dest.WarehouseName, mo => mo.MapFrom(x => x.Warehouse.DestinationName))
                .ForMember(dest => dest.CreatedByUserFullName, mo => mo.MapFrom(x => x.CreatedByUser.GetFullName()))
                .ForMember(dest => dest.ApprovedByUserFullName, mo => mo.MapFrom(x => x.ApprovedByUser.GetFullName()))
                .AfterMap<CustomerClearanceModelMappingAction>();

            // Approval state, ownership, linked entities and the warehouse, transport-order and
            // region join collections are ignored, so the model cannot set them or replace the
            // entity's existing collections.
            CreateMap<Models.Customers.CustomerClearanceModel, Core.Domain.Customers.CustomerClearance>()
                .ForMember(dest => dest.IsDeleted, mo => mo.Ignore())
                .ForMember(dest => dest.IsApproved, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.CreatedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.ApprovedByUserId, mo => mo.Ignore())
                .ForMember(dest => dest.ApprovedByUser, mo => mo.Ignore())
                .ForMember(dest => dest.ApprovedDate, mo => mo.Ignore())
                .ForMember(dest => dest.Company, mo => mo.Ignore())
                .ForMember(dest => dest.Customer, mo => mo.Ignore())
                .ForMember(dest => dest.CustomerClearanceWarehouses, mo => mo.Ignore())
                .ForMember(dest => dest.CustomerClearanceTransportOrders, mo => mo.Ignore())
                .ForMember(dest => dest.CustomerClearanceRegions, mo => mo.Ignore());
        }
    }
}
