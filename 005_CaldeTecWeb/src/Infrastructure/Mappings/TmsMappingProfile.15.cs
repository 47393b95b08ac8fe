using AutoMapper;
using CaldeTec.Core.Domain.Accounting;
using CaldeTec.Core.Domain.Addresses;
using CaldeTec.Core.Domain.Ambiguous;
using CaldeTec.Core.Domain.ApplicationUsers;
using CaldeTec.Core.Domain.Attachments;
using CaldeTec.Core.Domain.Cargoes;
using CaldeTec.Core.Domain.Cities;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Core.Domain.CompanyEmployees;
using CaldeTec.Core.Domain.CompanyLocations;
using CaldeTec.Core.Domain.Compensation;
using CaldeTec.Core.Domain.Countries;
using CaldeTec.Core.Domain.Currencies;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Documents;
using CaldeTec.Core.Domain.EmailEntities;
using CaldeTec.Core.Domain.EmbeddedUsers;
using CaldeTec.Core.Domain.EO;
using CaldeTec.Core.Domain.ErrorEmails;
using CaldeTec.Core.Domain.ErrorLogs;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Core.Domain.Finance;
using CaldeTec.Core.Domain.Forms;
using CaldeTec.Core.Domain.Fuel;
using CaldeTec.Core.Domain.Helpers;
using CaldeTec.Core.Domain.IntegrationLogs;
using CaldeTec.Core.Domain.Internationalization;
using CaldeTec.Core.Domain.Inventory;
using CaldeTec.Core.Domain.LoginLogs;
using CaldeTec.Core.Domain.Orders;
using CaldeTec.Core.Domain.Paging;
using CaldeTec.Core.Domain.Pdf;
using CaldeTec.Core.Domain.Planning;
using CaldeTec.Core.Domain.Security;
using CaldeTec.Core.Domain.Settings;
using CaldeTec.Core.Domain.Suppliers;
using CaldeTec.Core.Domain.SystemOptions;
using CaldeTec.Core.Domain.TransportDestinations;
using CaldeTec.Core.Domain.TransportDestinations.TariffRegistry;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportOrders.Heart;
using CaldeTec.Core.Domain.TransportOrders.LoadPost;
using CaldeTec.Core.Domain.TransportOrders.LoadPostFuel;
using CaldeTec.Core.Domain.TransportOrders.Notification;
using CaldeTec.Core.Domain.TransportVehicles;
using CaldeTec.Core.Domain.TransportVehicles.FuelRegistry;
using CaldeTec.Core.Domain.TransportVehicles.Instructions;
using CaldeTec.Core.Domain.TransportVehicles.RemoteDevicesRecords;
using CaldeTec.Core.Domain.TransportVehicles.SubRegistry;
using CaldeTec.Core.Domain.TransportVehicles.VehicleCheckPoints;
using CaldeTec.Core.Domain.TransportVehicles.VtsCompanySettings;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Core.Domain.Warehouses;
using CaldeTec.Core.Domain.WaybillRoutes;
using CaldeTec.Core.Model;
using CaldeTec.Core.Utilities.Primitives;
using CaldeTec.Data.Common;
using CaldeTec.Services;
using CaldeTec.Web.Areas.Admin.Infrastructure.Mapper;
using CaldeTec.Web.Framework.Localization;
using CaldeTec.Web.Models.Accounting;
using CaldeTec.Web.Models.Addresses.Admin;
using CaldeTec.Web.Models.Ambiguous;
using CaldeTec.Web.Models.ApplicationUsers;
using CaldeTec.Web.Models.Attachments;
using CaldeTec.Web.Models.Cargoes;
using CaldeTec.Web.Models.Cities;
using CaldeTec.Web.Models.Common;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Web.Models.CompanyEmployees;
using CaldeTec.Web.Models.CompanyLocations;
using CaldeTec.Web.Models.CompanyLocations.Admin;
using CaldeTec.Web.Models.Compensation;
using CaldeTec.Web.Models.Country;
using CaldeTec.Web.Models.Currencies;
using CaldeTec.Web.Models.Directory;
using CaldeTec.Web.Models.Documents;
using CaldeTec.Web.Models.EmbeddedUsers;
using CaldeTec.Web.Models.EO;
using CaldeTec.Web.Models.Expenses;
using CaldeTec.Web.Models.Finance;
using CaldeTec.Web.Models.Forms.Finance;
using CaldeTec.Web.Models.Fuel;
using CaldeTec.Web.Models.Integration;
using CaldeTec.Web.Models.Internationalization;
using CaldeTec.Web.Models.Inventory;
using CaldeTec.Web.Models.LoginLogs;
using CaldeTec.Web.Models.Orders;
using CaldeTec.Web.Models.Pdf;
using CaldeTec.Web.Models.Planning;
using CaldeTec.Web.Models.Roles;
using CaldeTec.Web.Models.Settings;
using CaldeTec.Web.Models.Suppliers;
using CaldeTec.Web.Models.SystemOptions;
using CaldeTec.Web.Models.TransportDestinations;
using CaldeTec.Web.Models.TransportDestinations.TariffRegistry;
using CaldeTec.Web.Models.TransportOrders;
using CaldeTec.Web.Models.TransportOrders.LoadPost;
using CaldeTec.Web.Models.TransportOrders.LoadPostFuel;
using CaldeTec.Web.Models.TransportOrders.Notification;
using CaldeTec.Web.Models.TransportVehicles;
using CaldeTec.Web.Models.TransportVehicles.Fuel;
using CaldeTec.Web.Models.TransportVehicles.Instructions;
using CaldeTec.Web.Models.TransportVehicles.RemoteDevicesRecords;
using CaldeTec.Web.Models.TransportVehicles.SubRegistry;
using CaldeTec.Web.Models.TransportVehicles.VehicleCheckPoints;
using CaldeTec.Web.Models.TransportVehicles.VtsCompanySettings;
using CaldeTec.Web.Models.Users;
using CaldeTec.Web.Models.Warehouses;
using CaldeTec.Web.Models.WaybillRoutes;
using CaldeTec.Web.Models.WaybillRoutes.Admin;
using CaldeTec.Web.Models.Web;
using Newtonsoft.Json;
using System.Web.Mvc;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public partial class TmsMappingProfile : Profile
    {
        /// <summary>
        /// Pair of maps for the return-load plan. Each direction lists its ignores explicitly so
        /// that both stay valid when the configuration is asserted.
        /// </summary>
        protected virtual void CreateTransportVehicleReturnLoadPlanMaps()
        {
            // Entity-to-model map, used to show a plan on screen. The ignored members are
            // selection lists, display text and numbers that the caller fills after mapping, and
            // the ignores keep them from being filled here. If one of these is given a matching
            // source property or a flattening path later, it would start mapping silently unless
            // the ignore is removed on purpose. Ignored members also pass AutoMapper's
            // configuration validation, so a new model property with no source will still fail
            // that check until it is mapped or ignored.
            this.CreateMap<TransportVehicleReturnLoadPlan, TransportVehicleReturnLoadPlanModel>()
                .ForMember(dest => dest.AvailableReturnTransportOrders, mo => mo.Ignore())
                .ForMember(dest => dest.AvailableReturnTransportDestinations, mo => mo.Ignore())
                .ForMember(dest => dest.CurrentTransportOrderLastUnloadingDestination, mo => mo.Ignore())
                .ForMember(dest => dest.TransportVehicleInfo, mo => mo.Ignore())
                .ForMember(dest => dest.TransportOrderVehicleInfo, mo => mo.Ignore())
                .ForMember(dest => dest.CurrentTransportOrderNumber, mo => mo.Ignore())
                .ForMember(dest => dest.ReturnTransportOrderNumber, mo => mo.Ignore());

            // Model-to-entity map, used when a submitted form is applied to a stored plan. The
            // vehicle, order-vehicle and current-order keys are ignored, so a posted form can
            // never move the plan to another vehicle or current order; those links keep whatever
            // the entity already holds. The return order and return destination navigations are
            // ignored too, so any linked record is left as loaded rather than replaced by a
            // half-filled object built from the form. Their scalar ids are not ignored and still
            // map by name, which is how the user's choice of return order or destination gets
            // saved. When mapping onto an existing entity, every ignored member keeps its current
            // value. When mapping into a new one, they stay at their defaults.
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
