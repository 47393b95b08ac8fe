/*
 * Describes one material line under a transport request destination, checked by
 * TransportRequestDestinationMaterialValidator. It holds the line's ids, names, dimensions,
 * counts, weights, prices and audit fields. Many values come as an id chosen from a dropdown list
 * plus a name or info string for the same item. The constructor creates every option list empty,
 * so views can enumerate them without null checks. Transport types use their own option type,
 * TransportTypeSelectListModel, which adds isDescriptionField and isHazardous to each option.
 * Material, transport type and material product group pick their own templates through UIHint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;

namespace CaldeTec.Web.Models.TransportRequestDestinations
{
    [Validator(typeof(Validators.TransportRequestDestinations.TransportRequestDestinationMaterialValidator))]
    public class TransportRequestDestinationMaterialModel : BaseAppEntityModel
    {
        public TransportRequestDestinationMaterialModel()
        {
            AvailableMaterialGroups = new List<SelectListItem>();
            AvailableMaterials = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableCustomerTransportDestinations = new List<SelectListItem>();
            AvailableLoadingTypes = new List<SelectListItem>();
            AvailableSubLoadingTypeModels = new List<SelectListItem>();
            AvailableTransportTypes = new List<TransportTypeSelectListModel>();
            AvailableMaterialProductGroups = new List<SelectListItem>();

            AvailableUnloadingTransportDestinations = new List<SelectListItem>();
        }

        /// <summary>
        /// Id of the destination this line belongs to. TransportRequestDestinationModel keeps lines
        /// of this type in its TransportRequestDestinationMaterialsModels list.
        /// </summary>
        public int TransportRequestDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.MaterialGroup")]
        public int? MaterialGroupId { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.MaterialGroup")]
        public string MaterialGroupName { get; set; }

        /// <summary>
        /// UIHint("Material") makes MVC use the Material editor and display templates for this id
        /// instead of the default int template.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Material")]
        [UIHint("Material")]
        public int? MaterialId { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Material")]
        public string MaterialName { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.DeliveryNumber")]
        public string DeliveryNumber { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.SalesOrderNumber")]
        public string SalesOrderNumber { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Customer")]
        public int? CustomerId { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Customer")]
        public string CustomerName { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.CustomerTransportDestination")]
        public int? CustomerTransportDestinationId { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.LoadingType")]
        public int? LoadingTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.LoadingType")]
        public string LoadingTypeName { get; set; }

        /// <summary>
        /// SubLoadingTypeId pairs with AvailableSubLoadingTypeModels. Despite that list's name, it
        /// holds SelectListItem entries like the other lists.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.SubLoadingType")]
        public int? SubLoadingTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.SubLoadingType")]
        public string SubLoadingTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.PalletCount")]
        public int? PalletCount { get; set; }

        /// <summary>
        /// Height, Width, Length and Volume are independent nullable decimals. Volume is not
        /// computed from the three dimensions in this class.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Height")]
        public decimal? Height { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Width")]
        public decimal? Width { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Length")]
        public decimal? Length { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Volume")]
        public decimal? Volume { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.ContainerCount")]
        public int? ContainerCount { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.LoadingTypeInfo")]
        public string LoadingTypeInfo { get; set; }

        /// <summary>
        /// OrderWeight, StandardPalletWeightKg and PalletCount are also set independently, and no
        /// total weight is derived from them here.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.OrderWeight")]
        public decimal? OrderWeight { get; set; }

        //added by user
        public int AddedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.AddedByUser")]
        public string AddedByUserFullName { get; set; }

        /// <summary>
        /// RecordAddedDate is non-nullable, so a new model holds DateTime.MinValue.
        /// RecordUpdateDate is nullable and starts as null.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.RecordAddedDate")]
        public DateTime RecordAddedDate { get; set; }

        /// <summary>
        /// IsDeleted is only a flag carried on the model; nothing in this class filters out deleted
        /// lines.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.RecordUpdateDate")]
        public DateTime? RecordUpdateDate { get; set; }


        /// <summary>
        /// TransportTypeId, TransportTypeName and TransportTypeInfo all share one resource key, so
        /// they show the same label. The id is rendered through the TransportType template and
        /// pairs with AvailableTransportTypes.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.TransportType")]
        [UIHint("TransportType")]
        public int? TransportTypeId { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.TransportType")]
        public string TransportTypeName { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.TransportType")]
        public string TransportTypeInfo { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.Description")]
        public string Description { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.StandardPalletWeightKg")]
        public decimal? StandardPalletWeightKg { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.StandardPrice")]
        public decimal? StandardPrice { get; set; }

        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.UnNumber")]
        public string UnNumber { get; set; }

        /// <summary>
        /// MaterialProductGroupId uses the MaterialProductGroup template and pairs with
        /// AvailableMaterialProductGroups. Its text counterpart is MaterialProductGroupInfo rather
        /// than a ...Name property.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.MaterialProductGroup")]
        [UIHint("MaterialProductGroup")]
        public int? MaterialProductGroupId { get; set; }
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.MaterialProductGroup")]
        public string MaterialProductGroupInfo { get; set; }

        /// <summary>
        /// UnloadingTransportDestinationId pairs with AvailableUnloadingTransportDestinations,
        /// which is kept apart from AvailableCustomerTransportDestinations.
        /// </summary>
        [AppResourceDisplayName("Web.TransportRequestDestinationMaterial.Fields.UnloadingTransportDestination")]
        public int? UnloadingTransportDestinationId { get; set; }

        //lists
        public IList<SelectListItem> AvailableMaterialGroups { get; set; }
        public IList<SelectListItem> AvailableMaterials { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableCustomerTransportDestinations { get; set; }
        public IList<SelectListItem> AvailableLoadingTypes { get; set; }
        public IList<SelectListItem> AvailableSubLoadingTypeModels { get; set; }
        /// <summary>
        /// This is the only option list not made of SelectListItem, so code that fills it must
        /// build TransportTypeSelectListModel items.
        /// </summary>
        public IList<TransportTypeSelectListModel> AvailableTransportTypes { get; set; }
        public IList<SelectListItem> AvailableMaterialProductGroups { get; set; }
        public IList<SelectListItem> AvailableUnloadingTransportDestinations { get; set; }
    }

    /// <summary>
    /// Option shape for transport types. The lower-case id, text and selected play the roles of
    /// SelectListItem's Value, Text and Selected. Serializers that go by property names emit them
    /// unchanged, so renaming them changes the output keys. Because id is a string, numeric ids
    /// must be turned into text first.
    /// </summary>
    public class TransportTypeSelectListModel
    {
        public string id { get; set; }
        public string text { get; set; }
        public bool selected { get; set; }
        /// <summary>
        /// These are per-option flags that a plain SelectListItem cannot carry, and both default to
        /// false.
        /// </summary>
        public bool isDescriptionField { get; set; }
        public bool isHazardous { get; set; }
    }

}
