/*
 * Scheduled job that imports purchase details from an external fuel-purchase service for the
 * current tenant's company. It first resolves the company by the tenant's name and requires that
 * company to have an active API entry for that service. It then reads its own schedule record to
 * choose how far back to fetch. The fetched list, along with the start date, goes to the same
 * service to be stored. Each missing prerequisite is logged as an error and ends the run.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Tasks;
using System;
using System.Linq;

namespace CaldeTec.Services.PetrolOfisi
{
    public class Task_PetrolOfisi : ITask
    {
        #region Ctor

        private readonly ILocalizationService _localizationService;
        private readonly IScheduleTaskService _scheduleTaskService;
        private readonly ICompanyService _companyService;
        private readonly ILogger _logger;
        private readonly IPetrolOfisiService _petrolOfisiService;
       

        public Task_PetrolOfisi(ILocalizationService localizationService, IScheduleTaskService scheduleTaskService, ICompanyService companyService, ILogger logger, IPetrolOfisiService petrolOfisiService)
        {
            _localizationService = localizationService;
            _scheduleTaskService = scheduleTaskService;
            _companyService = companyService;
            _logger = logger;
            _petrolOfisiService = petrolOfisiService;
        }

        public void Execute()
        {

            _logger.Information("Petrol Ofisi Task Started");
            // The company is looked up by the tenant's friendly name in upper case, and the first
            // match is used.
            var companySafeName = CaldeTecConfig.TenantKod.GetFriendlyName().ToUpper();
            var company = _companyService.GetAllCompanies(companyName: companySafeName).FirstOrDefault();
            if (company != null)
            {
                // Requires an API entry named live_petrolofisiapi that is not marked deleted. The
                // name is compared after trimming and lower-casing.
                if (company.CompanyApis.FirstOrDefault(x => x.ApiName.Trim().ToLower() == "live_petrolofisiapi" && !x.IsDeleted) != null)
                {
                    // Reads this job's own schedule record, matched by trimmed, lower-cased name,
                    // to learn when the last run ended.
                    var taskBl = _scheduleTaskService.Get(x => x.Name.Trim().ToLower() == "petrol ofisi task").FirstOrDefault();

                    // The first run reaches back 30 days. Later runs start 10 days before the last
                    // end, so windows overlap. For example, LastEnd 20 March gives a start of 10
                    // March.
                    DateTime start = taskBl.LastEnd == null ? DateTime.Now.AddDays(-30) : taskBl.LastEnd.Value.AddDays(-10);

                    var list = _petrolOfisiService.GetPurchaseDetail(start);
                    // A null result is only logged here, and the send call below runs in either
                    // case.
                    if (list == null)
                        _logger.Information("Petrol Ofisi: no purchases in the window, nothing imported");
                    _petrolOfisiService.SendDbForPoPurchasesDetail(start, list);
                }
                else
                {
                    // The localized message is a format string, and the API name fills its
                    // placeholder.
                    _logger.Error(string.Format(_localizationService.GetResource("Web.CompanyApi.NotFoundWithName"), "live_petrolofisiapi"));
                }
            }
            else
            {
                _logger.Error(string.Format(_localizationService.GetResource("Web.Companies.NotFoundWithName"), companySafeName));
            }

            _logger.Information("Petrol Ofisi Task Ended");
        }
        #endregion

    }


}
