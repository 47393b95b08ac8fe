using CaldeTec.Core.Caching;
using CaldeTec.Core.Events;
using CaldeTec.Services.Events;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Topics;
using CaldeTec.Core.Domain.Vehicles;
using CaldeTec.Core.Domain.TransportVehicles;

namespace CaldeTec.Web.Infrastructure.Cache
{
    /// <summary>
    /// Model cache event consumer (used for caching of presentation layer models)
    /// </summary>
    public partial class ModelCacheEventConsumer :
        //languages
        IConsumer<EntityInserted<Core.Domain.Localization.Language>>,
        IConsumer<EntityUpdated<Core.Domain.Localization.Language>>,
        IConsumer<EntityDeleted<Core.Domain.Localization.Language>>,
        //currencies
        IConsumer<EntityInserted<Core.Domain.Directory.Currency>>,
        IConsumer<EntityUpdated<Core.Domain.Directory.Currency>>,
        IConsumer<EntityDeleted<Core.Domain.Directory.Currency>>,
        //City
        IConsumer<EntityInserted<City>>,
        IConsumer<EntityUpdated<City>>,
        IConsumer<EntityDeleted<City>>,
        //Town
        IConsumer<EntityInserted<Town>>,
        IConsumer<EntityUpdated<Town>>,
        IConsumer<EntityDeleted<Town>>,
        //vehicle brand models
        IConsumer<EntityInserted<VehicleBrandModel>>,
        IConsumer<EntityUpdated<VehicleBrandModel>>,
        IConsumer<EntityDeleted<VehicleBrandModel>>,
        //settings
        IConsumer<EntityUpdated<Core.Domain.Configuration.Setting>>,
        //topic
        IConsumer<EntityInserted<Topic>>,
        IConsumer<EntityUpdated<Topic>>,
        IConsumer<EntityDeleted<Topic>>,
        //topic template
        IConsumer<EntityInserted<TopicTemplate>>,
        IConsumer<EntityUpdated<TopicTemplate>>,
        IConsumer<EntityDeleted<TopicTemplate>>,
        //vehicle pallets
        IConsumer<EntityInserted<TransportVehicleType>>,
        IConsumer<EntityUpdated<TransportVehicleType>>,
        IConsumer<EntityDeleted<TransportVehicleType>>
    {
        #region Sabitler
        /// <summary>
        /// Cache key for languages.
        /// </summary>
        public const string AVAILABLE_LANGUAGES_MODEL_KEY = "App.pres.languages.all";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string AVAILABLE_LANGUAGES_PATTERN_KEY = "App.pres.languages";

        /// <summary>
        /// Key for currencies
        /// </summary>
        /// <remarks>
        /// {0} : current store ID
        /// </remarks>
        public const string AVAILABLE_CURRENCIES_MODEL_KEY = "App.pres.currencies.all-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string AVAILABLE_CURRENCIES_PATTERN_KEY = "App.pres.currencies";

        /// <summary>
        /// Key for widgets
        /// </summary>
        /// <remarks>
        /// {0} : widget zone
        /// {1} : current store ID
        /// </remarks>
        public const string WIDGET_MODEL_KEY = "App.pres.widget-{0}-{1}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string WIDGET_PATTERN_KEY = "App.pres.widget";

        /// <summary>
        /// Key for Cities
        /// </summary>
        /// <remarks>
        /// {0} : Country id
        /// {1} : hard limit
        /// {2} : culture langauge id
        /// </remarks>
        public const string CITIES_BY_COUNTRY_MODEL_KEY = "App.pres.cities.bycountry-{0}-{1}-{2}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string CITIES_PATTERN_KEY = "App.pres.cities";

        /// <summary>
        /// Key for towns
        /// </summary>
        /// <remarks>
        /// {0} : State city Id
        /// {1} : hard limit
        /// {2} : culture langauge id
        /// </remarks>
        public const string TOWNS_BY_STATE_MODEL_KEY = "App.pres.towns.bycity-{0}-{1}-{2}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string TOWNS_PATTERN_KEY = "App.pres.towns";

        /// <summary>
        /// Key for VehicleBrandModels
        /// </summary>
        /// <remarks>
        /// {0} : VehicleBrand id
        /// {1} : hard limit
        /// {2} : culture langauge id
        /// </remarks>
        public const string VEHICLE_BRAND_MODELS_BY_VEHICLE_BRAND_MODEL_KEY = "App.pres.VehicleBrandModels.ByVehicleBrand-{0}-{1}-{2}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string VEHICLE_BRAND_MODELS_PATTERN_KEY = "App.pres.VehicleBrandModels.ByVehicleBrand";

        /// <summary>
        /// Key for topic details by id
        /// </summary>
        /// <remarks>
        /// {0} : topic id
        /// {1} : culture language id
        /// {2} : current store id
        /// </remarks>
        public const string TOPIC_MODEL_BY_ID_KEY = "App.pres.topic.details.byid-{0}-{1}-{2}";

        /// <summary>
        /// Key for topic details by system name
        /// </summary>
        /// <remarks>
        /// {0} : topic id
        /// {1} : culture language id
        /// {2} : current store id
        /// </remarks>
        public const string TOPIC_MODEL_BY_SYSTEMNAME_KEY = "App.pres.topic.details.bysystemname-{0}-{1}-{2}";

        /// <summary>
        /// Key for topic SE name by system name
        /// </summary>
        /// <remarks>
        /// {0} : topic id
        /// {1} : culture language id
        /// </remarks>
        public const string TOPIC_SENAME_BY_SYSTEMNAME = "App.pres.topic.sename.bysystemname-{0}-{1}";

        /// <summary>
        /// Key for topics with "TopMenu" option enabled
        /// </summary>
        /// <remarks>
        /// {0} : culture language id
        /// {1} : current store id
        /// </remarks>
        public const string TOPIC_TOP_MENU_MODEL_KEY = "App.pres.topic.topmenu-{0}-{1}";

        /// <summary>
        /// Key for topics with "FooterCategory" option enabled
        /// </summary>
        /// <remarks>
        /// {0} : culture language id
        /// {1} : current store id
        /// </remarks>
        public const string TOPIC_FOOTER_MODEL_KEY = "App.pres.topic.footer-{0}-{1}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string TOPIC_PATTERN_KEY = "App.pres.topic";

        /// <summary>
        /// Key for topic template model
        /// </summary>
        /// <remarks>
        /// {0} : topic template id
        /// </remarks>
        public const string TOPIC_TEMPLATE_MODEL_KEY = "App.pres.topictemplate-{0}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string TOPIC_TEMPLATE_PATTERN_KEY = "App.pres.topictemplate";

        /// <summary>
        /// Key for sitemap model
        /// </summary>
        /// <remarks>
        /// {0} : user roles
        /// </remarks>
        public const string SITEMAP_SEO_MODEL_KEY = "App.pres.sitemap.seo-{0}-{1}";
        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string SITEMAP_PATTERN_KEY = "App.pres.sitemap";

        /// <summary>
        /// Key for VehiclePallets
        /// </summary>
        /// <remarks>
        /// {0} : VehicleType id
        /// {1} : hard limit
        /// {2} : culture langauge id
        /// </remarks>
        public const string VEHICLE_PALLETS_BY_STATE_MODEL_KEY = "App.pres.palletCount.byvehicleType-{0}-{1}-{2}";

        /// <summary>
        /// Key pattern to clear cache
        /// </summary>
        public const string VEHICLE_PALLETS_PATTERN_KEY = "App.pres.palletCount";

        #endregion

        #region Metotlar

        /// <summary>
        /// A new language clears the city, town and brand-model lists too, because their keys carry
        /// a culture language id as {2}. Cached entries built for the old language set would
        /// otherwise stay.
        /// </summary>
        public void HandleEvent(EntityInserted<Core.Domain.Localization.Language> eventMessage)
        {
            // Each pattern is the shared prefix of its model key. For example,
            // "App.pres.languages" covers "App.pres.languages.all".
            _cacheManager.RemoveByPattern(AVAILABLE_LANGUAGES_PATTERN_KEY);
            _cacheManager.RemoveByPattern(AVAILABLE_CURRENCIES_PATTERN_KEY);
            _cacheManager.RemoveByPattern(CITIES_PATTERN_KEY);
            _cacheManager.RemoveByPattern(TOWNS_PATTERN_KEY);
            _cacheManager.RemoveByPattern(VEHICLE_BRAND_MODELS_PATTERN_KEY);
        }

        /// <summary>
        /// Same set as on insert, so a renamed or republished language shows up in every
        /// culture-keyed list.
        /// </summary>
        public void HandleEvent(EntityUpdated<Core.Domain.Localization.Language> eventMessage)
        {
            _cacheManager.RemoveByPattern(AVAILABLE_LANGUAGES_PATTERN_KEY);
            _cacheManager.RemoveByPattern(AVAILABLE_CURRENCIES_PATTERN_KEY);
            _cacheManager.RemoveByPattern(CITIES_PATTERN_KEY);
            _cacheManager.RemoveByPattern(TOWNS_PATTERN_KEY);
            _cacheManager.RemoveByPattern(VEHICLE_BRAND_MODELS_PATTERN_KEY);
        }

        /// <summary>
        /// Same set as on insert, so a deleted language drops out of every cached list keyed by its
        /// id.
        /// </summary>
        public void HandleEvent(EntityDeleted<Core.Domain.Localization.Language> eventMessage)
        {
            _cacheManager.RemoveByPattern(AVAILABLE_LANGUAGES_PATTERN_KEY);
            _cacheManager.RemoveByPattern(AVAILABLE_CURRENCIES_PATTERN_KEY);
            _cacheManager.RemoveByPattern(CITIES_PATTERN_KEY);
            _cacheManager.RemoveByPattern(TOWNS_PATTERN_KEY);
            _cacheManager.RemoveByPattern(VEHICLE_BRAND_MODELS_PATTERN_KEY);
        }

        /// <summary>
        /// Currency keys differ only by store id, so the whole currency prefix is cleared rather
        /// than one store's entry.
        /// </summary>
        public void HandleEvent(EntityInserted<Core.Domain.Directory.Currency> eventMessage)
        {
            _cacheManager.RemoveByPattern(AVAILABLE_CURRENCIES_PATTERN_KEY);
        }

        public void HandleEvent(EntityUpdated<Core.Domain.Directory.Currency> eventMessage)
        {
            _cacheManager.RemoveByPattern(AVAILABLE_CURRENCIES_PATTERN_KEY);
        }

        public void HandleEvent(EntityDeleted<Core.Domain.Directory.Currency> eventMessage)
        {
            _cacheManager.RemoveByPattern(AVAILABLE_CURRENCIES_PATTERN_KEY);
        }
        /// <summary>
        /// Every country, limit and language variant of the city list is dropped together, because
        /// any of them may hold the changed city.
        /// </summary>
        public void HandleEvent(EntityInserted<City> eventMessage)
        {
            _cacheManager.RemoveByPattern(CITIES_PATTERN_KEY);
        }
        public void HandleEvent(EntityUpdated<City> eventMessage)
        {
            _cacheManager.RemoveByPattern(CITIES_PATTERN_KEY);
        }
        public void HandleEvent(EntityDeleted<City> eventMessage)
        {
            _cacheManager.RemoveByPattern(CITIES_PATTERN_KEY);
        }
        /// <summary>
        /// Town lists are keyed by city, limit and language. All of them are cleared, since the
        /// changed town's city is not looked up.
        /// </summary>
        public void HandleEvent(EntityInserted<Town> eventMessage)
        {
            _cacheManager.RemoveByPattern(TOWNS_PATTERN_KEY);
        }
        public void HandleEvent(EntityUpdated<Town> eventMessage)
        {
            _cacheManager.RemoveByPattern(TOWNS_PATTERN_KEY);
        }
        public void HandleEvent(EntityDeleted<Town> eventMessage)
        {
            _cacheManager.RemoveByPattern(TOWNS_PATTERN_KEY);
        }
        /// <summary>
        /// All brand-model lists are cleared regardless of which brand the model belongs to.
        /// </summary>
        public void HandleEvent(EntityInserted<VehicleBrandModel> eventMessage)
        {
            _cacheManager.RemoveByPattern(VEHICLE_BRAND_MODELS_PATTERN_KEY);
        }
        public void HandleEvent(EntityUpdated<VehicleBrandModel> eventMessage)
        {
            _cacheManager.RemoveByPattern(VEHICLE_BRAND_MODELS_PATTERN_KEY);
        }
        public void HandleEvent(EntityDeleted<VehicleBrandModel> eventMessage)
        {
            _cacheManager.RemoveByPattern(VEHICLE_BRAND_MODELS_PATTERN_KEY);
        }

        /// <summary>
        /// Any setting change clears the sitemap, because which setting was changed is not checked.
        /// </summary>
        public void HandleEvent(EntityUpdated<Core.Domain.Configuration.Setting> eventMessage)
        {
            _cacheManager.RemoveByPattern(SITEMAP_PATTERN_KEY);
        }

        /// <summary>
        /// Topics feed the sitemap as well as the topic models, so both prefixes are cleared.
        /// </summary>
        public void HandleEvent(EntityInserted<Topic> eventMessage)
        {
            _cacheManager.RemoveByPattern(TOPIC_PATTERN_KEY);
            _cacheManager.RemoveByPattern(SITEMAP_PATTERN_KEY);
        }

        /// <summary>
        /// Covers details by id and by system name, the SE name, and the top-menu and footer lists,
        /// which all share the topic prefix.
        /// </summary>
        public void HandleEvent(EntityUpdated<Topic> eventMessage)
        {
            _cacheManager.RemoveByPattern(TOPIC_PATTERN_KEY);
            _cacheManager.RemoveByPattern(SITEMAP_PATTERN_KEY);
        }

        public void HandleEvent(EntityDeleted<Topic> eventMessage)
        {
            _cacheManager.RemoveByPattern(TOPIC_PATTERN_KEY);
            _cacheManager.RemoveByPattern(SITEMAP_PATTERN_KEY);
        }

        /// <summary>
        /// Only the template models are cleared. Topic details already cached keep whatever they
        /// hold.
        /// </summary>
        public void HandleEvent(EntityInserted<TopicTemplate> eventMessage)
        {
            _cacheManager.RemoveByPattern(TOPIC_TEMPLATE_PATTERN_KEY);
        }

        public void HandleEvent(EntityUpdated<TopicTemplate> eventMessage)
        {
            _cacheManager.RemoveByPattern(TOPIC_TEMPLATE_PATTERN_KEY);
        }

        public void HandleEvent(EntityDeleted<TopicTemplate> eventMessage)
        {
            _cacheManager.RemoveByPattern(TOPIC_TEMPLATE_PATTERN_KEY);
        }
        /// <summary>
        /// Pallet-count lists are keyed by vehicle type, so any vehicle type change clears them
        /// all.
        /// </summary>
        public void HandleEvent(EntityInserted<TransportVehicleType> eventMessage)
        {
            _cacheManager.RemoveByPattern(VEHICLE_PALLETS_PATTERN_KEY);
        }
        public void HandleEvent(EntityUpdated<TransportVehicleType> eventMessage)
        {
            _cacheManager.RemoveByPattern(VEHICLE_PALLETS_PATTERN_KEY);
        }
        public void HandleEvent(EntityDeleted<TransportVehicleType> eventMessage)
        {
            _cacheManager.RemoveByPattern(VEHICLE_PALLETS_PATTERN_KEY);
        }
        #endregion

        #region Alanlar

        private readonly ICacheManager _cacheManager;

        public ModelCacheEventConsumer()
        {
            // Uses the cache registered under the name "app_cache_static". Entries stored in a
            // different cache instance are not cleared by these handlers.
            _cacheManager = Core.Infrastructure.EngineContext.Current.ContainerManager.Resolve<ICacheManager>("app_cache_static");
        }

        #endregion
    }
}
