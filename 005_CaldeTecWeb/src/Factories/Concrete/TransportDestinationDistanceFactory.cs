/*
 * Fills the drop-down option lists for two transport destination distance screens: a filtered list
 * view and a single-record form. Both methods load the current user's company destinations and use
 * them for both the begin and end lists. Each method then loads the distance providers. Every list
 * is topped with an entry whose value is empty and which is selected when the matching nullable id
 * has no value. The passed model is changed in place and nothing is returned, so the caller must
 * pass a non-null model and the work context must have a current user.
 */
using CaldeTec.Core;
using CaldeTec.Services.Localization;
using CaldeTec.Services.TransportDestinations.Abstract;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.TransportDestinations;
using System.Linq;

namespace CaldeTec.Web.Factories.Concrete
{
    public class TransportDestinationDistanceFactory : ITransportDestinationDistanceFactory
    {
        private readonly ITransportDestinationService _transportDestinationService;
        private readonly ITransportDestinationDistanceProviderService _transportDestinationDistanceProviderService;
        private readonly ILocalizationService _localizationService;
        /// <summary>
        /// Supplies the current user, whose CompanyId limits which destinations appear in the begin
        /// and end lists.
        /// </summary>
        private readonly IWorkContext _workContext;

        public TransportDestinationDistanceFactory(
            ITransportDestinationService transportDestinationService,
            ITransportDestinationDistanceProviderService transportDestinationDistanceProviderService,
            ILocalizationService localizationService,
            IWorkContext workContext)
        {
            this._transportDestinationService = transportDestinationService;
            this._transportDestinationDistanceProviderService = transportDestinationDistanceProviderService;
            this._localizationService = localizationService;
            this._workContext = workContext;
        }

        /// <summary>
        /// Prepares the filter lists for the list view, where the leading "Web.Common.All" entry
        /// with an empty value stands for no filter on that field.
        /// </summary>
        public void PrepareTransportDestinationDistanceListModel(TransportDestinationDistanceListModel model)
        {
            // ToList enumerates the destinations once here, so the begin and end lists below are
            // built from the same in-memory results.
            var transportDestinations = _transportDestinationService
                .GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId).ToList();

            // TransportDestinations
            model.AvailableBeginTransportDestinations = transportDestinations
                .Select(x => new System.Web.Mvc.SelectListItem
                {
                    Selected = model.SearchBeginTransportDestinationId == x.Id,
                    Text = string.Format("{0}{1} ({2} / {3})",
                        !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName),
                    Value = x.Id.ToString()
                }).ToList();

            // Inserted at index 0 after projection so it shows first; when
            // SearchBeginTransportDestinationId is null, the lifted comparison with x.Id above is
            // false for every destination, so this is the only entry marked selected.
            model.AvailableBeginTransportDestinations.Insert(0, new System.Web.Mvc.SelectListItem
            {
                Selected = !model.SearchBeginTransportDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });

            // Uses the same label format as the begin list, for example code "A12", name "Depot",
            // town "Center", city "North" gives "A12 - Depot (Center / North)", while a blank or
            // whitespace code drops the prefix to give "Depot (Center / North)".
            model.AvailableEndTransportDestinations = transportDestinations
                .Select(x => new System.Web.Mvc.SelectListItem
                {
                    Selected = model.SearchEndTransportDestinationId == x.Id,
                    Text = string.Format("{0}{1} ({2} / {3})",
                        !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName),
                    Value = x.Id.ToString()
                }).ToList();

            model.AvailableEndTransportDestinations.Insert(0, new System.Web.Mvc.SelectListItem
            {
                Selected = !model.SearchEndTransportDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });

            // DistanceProviders
            var transportDestinationDistanceProviders = _transportDestinationDistanceProviderService
                .GetTransportDestinationDistanceProviders();

            // Provider entries are labelled by ProviderName alone and keep the provider Id as
            // their string value.
            model.AvailableDistanceProviders = transportDestinationDistanceProviders
                .Select(x => new System.Web.Mvc.SelectListItem
                {
                    Selected = model.SearchDistanceProviderId == x.Id,
                    Text = x.ProviderName,
                    Value = x.Id.ToString()
                }).ToList();

            // Same leading "All" pattern as the destination lists, selected only when no provider
            // filter is set.
            model.AvailableDistanceProviders.Insert(0, new System.Web.Mvc.SelectListItem
            {
                Selected = !model.SearchDistanceProviderId.HasValue,
                Text = _localizationService.GetResource("Web.Common.All"),
                Value = string.Empty
            });
        }

        /// <summary>
        /// Prepares the same three lists for the single-record form, matching against the bound ids
        /// rather than the Search ones and using a "Web.Common.Choose" prompt instead of "All".
        /// </summary>
        public void PrepareTransportDestinationDistanceModel(TransportDestinationDistanceModel model)
        {
            // TransportDestinations
            var transportDestinations = _transportDestinationService
                .GetAllTransportDestinations(companyId: _workContext.CurrentUser.CompanyId);

            // Here the service result is not copied to a list first, so it is enumerated
            // separately by this Select and by the end-destination Select below.
            model.AvailableBeginTransportDestinations = transportDestinations
                .Select(x => new System.Web.Mvc.SelectListItem
                {
                    Selected = model.BeginTransportDestinationId == x.Id,
                    Text = string.Format("{0}{1} ({2} / {3})",
                        !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName),
                    Value = x.Id.ToString()
                }).ToList();

            // The prompt keeps an empty value, so choosing it posts back no begin destination id;
            // it is selected when the model has no BeginTransportDestinationId, as on a new
            // record.
            model.AvailableBeginTransportDestinations.Insert(0, new System.Web.Mvc.SelectListItem
            {
                Selected = !model.BeginTransportDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            model.AvailableEndTransportDestinations = transportDestinations
                .Select(x => new System.Web.Mvc.SelectListItem
                {
                    Selected = model.EndTransportDestinationId == x.Id,
                    Text = string.Format("{0}{1} ({2} / {3})",
                        !string.IsNullOrWhiteSpace(x.CustomerLocationCode) ? $"{x.CustomerLocationCode} - " : string.Empty, x.DestinationName, x.Town.TownName, x.City.CityName),
                    Value = x.Id.ToString()
                }).ToList();

            // Same prompt handling for the end destination, keyed on EndTransportDestinationId.
            model.AvailableEndTransportDestinations.Insert(0, new System.Web.Mvc.SelectListItem
            {
                Selected = !model.EndTransportDestinationId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });

            // DistanceProviders
            var transportDestinationDistanceProviders = _transportDestinationDistanceProviderService
                .GetTransportDestinationDistanceProviders();

            model.AvailableDistanceProviders = transportDestinationDistanceProviders
                .Select(x => new System.Web.Mvc.SelectListItem
                {
                    Selected = model.DistanceProviderId == x.Id,
                    Text = x.ProviderName,
                    Value = x.Id.ToString()
                }).ToList();

            // Prompt for the provider list, selected when DistanceProviderId is null, so each of
            // the three lists on the form opens on its prompt until an id is bound.
            model.AvailableDistanceProviders.Insert(0, new System.Web.Mvc.SelectListItem
            {
                Selected = !model.DistanceProviderId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
        }
    }
}
