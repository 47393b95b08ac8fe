/*
 * Fills the company and status drop-down lists of a UETDS transport notification list model from
 * their services, putting a localized placeholder option at the top of each list. Both methods
 * write into the model passed to them and read its current selection ids to mark the matching
 * option as selected. So the selection reflects whatever ids the model holds at call time. The two
 * methods share only the localization service and can run in either order.
 */
using CaldeTec.Services.Companies;
using CaldeTec.Services.Localization;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.UETDS;
using System.Linq;
using System.Web.Mvc;

namespace CaldeTec.Web.Factories.Concrete
{
    public class UETDSTransportNotificationModelFactory : IUETDSTransportNotificationModelFactory
    {
        #region Fields

        private readonly ICompanyService _companyService;
        private readonly IUETDSTransportNotificationStatusService _uetdsTransportNotificationStatusService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Constructors

        /// <summary>
        /// The three services are kept for the load methods, and the localization service supplies
        /// the placeholder text for both lists.
        /// </summary>
        public UETDSTransportNotificationModelFactory(ICompanyService companyService, IUETDSTransportNotificationStatusService uETDSTransportNotificationStatusService, ILocalizationService localizationService)
        {
            _companyService = companyService;
            _uetdsTransportNotificationStatusService = uETDSTransportNotificationStatusService;
            _localizationService = localizationService;
        }

        #endregion

        #region Methods

        //Available Company list
        public void LoadAvailableCompanyList(UETDSTransportNotificationListModel model)
        {
            // Each company becomes an option whose value is its Id as text. An option is selected
            // only when its Id equals the model's CompanyId, so a null CompanyId selects none.
            // Example: with CompanyId 5 and companies 3 and 5, only the second option is selected.
            model.AvailableCompanyList = _companyService.GetAllCompanies().
                                         ToList().Select(x => new SelectListItem
                                         {
                                             Text = x.CompanyName,
                                             Value = x.Id.ToString(),
                                             Selected = model.CompanyId == x.Id
                                         }).ToList();
            // The placeholder goes in at index 0 with an empty value and is selected only when
            // CompanyId is null. With the example above, the final list is placeholder, 3, then 5
            // (selected).
            model.AvailableCompanyList.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "",
                Selected = !model.CompanyId.HasValue
            });
        }

        //Available UETDSTransportNotificationStatus list
        public void LoadAvailableUETDSTransportNotificationStatusList(UETDSTransportNotificationListModel model)
        {
            // This uses the same pattern as the company list, showing each status name and
            // comparing against the model's status id.
            model.AvailableUETDSTransportNotificationStatusList = _uetdsTransportNotificationStatusService.GetAllUETDSTransportNotificationStatuses().
                                                                  ToList().Select(x => new SelectListItem
                                                                  {
                                                                      Text = x.StatusName,
                                                                      Value = x.Id.ToString(),
                                                                      Selected = model.UETDSTransportNotificationStatusId == x.Id
                                                                  }).ToList();
            // The placeholder is selected only when no status id is set, so a status id that
            // matches leaves a single selected entry.
            model.AvailableUETDSTransportNotificationStatusList.Insert(0, new SelectListItem
            {
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = "",
                Selected = !model.UETDSTransportNotificationStatusId.HasValue
            });
        }

        #endregion
    }
}
