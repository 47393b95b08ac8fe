/*
 * Scheduled job that sends purchase details from an external fuel-purchase service together with a
 * map of vehicles that were out of service. It does its work only in a fixed early-morning window
 * and otherwise just logs start and end. Within that window it resolves the tenant's company and
 * checks for the service's API entry. It then reads its own schedule record to pick a start date
 * 15 days back. It groups out-of-service vehicles by plate and passes the purchases and that
 * grouping to the service together.
 */
using CaldeTec.Core;
using CaldeTec.Core.Domain.Companies;
using CaldeTec.Services.Companies;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Shell;
using CaldeTec.Services.Tasks;
using CaldeTec.Services.TransportVehicles.Abstract;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeTec.Services.PetrolOfisi
{
    public class Task_TransportVehicleDailyOutOfServiceForPetrolOfisi : ITask
    {
        #region Ctor

        private readonly ILocalizationService _localizationService;
        private readonly IScheduleTaskService _scheduleTaskService;
        private readonly ICompanyService _companyService;
        private readonly ILogger _logger;
        private readonly ITransportVehicleDailyOutOfOrderService _transportVehicleDailyOutOfOrderService;
        private readonly IPetrolOfisiService _petrolOfisiService;

        public Task_TransportVehicleDailyOutOfServiceForPetrolOfisi(
            ILocalizationService localizationService,
            IScheduleTaskService scheduleTaskService,
            ICompanyService companyService, 
            ILogger logger,
            ITransportVehicleDailyOutOfOrderService transportVehicleDailyOutOfOrderService,
            IPetrolOfisiService petrolOfisiService)
        {
            _localizationService = localizationService;
            _scheduleTaskService = scheduleTaskService;
            _companyService = companyService;
            _logger = logger;
            _transportVehicleDailyOutOfOrderService = transportVehicleDailyOutOfOrderService;
            _petrolOfisiService = petrolOfisiService;
        }

        public void Execute()
        {
            _logger.Information("Çalışmayan araç Petrol Ofisi veri aktarımı --> task started.");
            var companySafeName = CaldeTecConfig.TenantKod.GetFriendlyName().ToUpper();
            var company = _companyService.GetAllCompanies(companyName: companySafeName).FirstOrDefault();
            // The bounds are built from today's date at 00:00 and 01:30 local time.
            var _end = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 1, 30, 0);
            var _start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            // Both comparisons are strict, so the job does work only between midnight and 01:30.
            // For example, a run at 00:45 proceeds, while a run at 02:00 only writes the start and
            // end log lines.
            if (_start < DateTime.Now && DateTime.Now < _end)
            {
                if (company != null)
                {
                    // The API entry is matched by name after trimming and lower-casing.
                    if (company.CompanyApis.FirstOrDefault(x => x.ApiName.Trim().ToLower() == "live_petrolofisiapi") != null)
                    {
                        // Both sides are lower-cased, so this job's schedule record is found
                        // regardless of letter case.
                        var task = _scheduleTaskService.Get(x => x.Name.Trim().ToLower() == "Çalışmayan araç Petrol Ofisi veri aktarımı".ToLower()).FirstOrDefault();
                        var _ext = -15;
                        // The window start is 15 days before the last end, or 15 days before now
                        // on a first run. For example, LastEnd 20 March gives 5 March.
                        var _date = task.LastEnd == null ? DateTime.Now.AddDays(_ext) : task.LastEnd.Value.AddDays(_ext);

                        // Maps each plate number to the distinct vehicles that carried it, each
                        // with an entry and a leave date. This lets one plate stand for different
                        // vehicles over time.
                        Dictionary<string, List<TransportVehiclePlateModel>> _dic = new Dictionary<string, List<TransportVehiclePlateModel>>();
                        // Fetches all out-of-service records from the window start onward, for
                        // every vehicle, in a single page.
                        foreach (var item in _transportVehicleDailyOutOfOrderService.GetTransportVehicleDailyOutOfServices(transportVehicleId: null, nonWorkingDateFrom: _date, pageSize: int.MaxValue).ToList())
                        {
                            string plate = item.TransportVehicle.VehiclePlateNumber;
                            int vehicleId = item.TransportVehicle.Id;
                            // A missing entry date becomes DateTime.MinValue, so that vehicle
                            // counts as present from the earliest possible date.
                            DateTime _entry = item.TransportVehicle.VehicleEntryDate ?? DateTime.MinValue;
                            DateTime? _leave = item.TransportVehicle.VehicleLeaveDate ?? (DateTime?)null;

                            if (!_dic.ContainsKey(plate)) _dic.Add(plate, new List<TransportVehiclePlateModel>());

                            // A vehicle with several out-of-service records is added once per
                            // plate, using the first record's dates.
                            if (!_dic[plate].Any(x => x.VehicleId == vehicleId)) {
                                // A missing leave date is pushed one year into the future, so the
                                // vehicle is treated as still in service.
                                _leave = _leave == null ? DateTime.Now.AddYears(1) : _leave;
                                _dic[plate].Add(new TransportVehiclePlateModel { VehicleId = vehicleId, EntryDate = _entry, LeaveDate = _leave });
                            }
                        }

                        // Purchases are fetched from the same start date that was used for the
                        // out-of-service records.
                        var list = _petrolOfisiService.GetPurchaseDetail(_date);

                        // Unlike the other fuel-purchase task, this call also passes the
                        // plate-to-vehicle map.
                        _petrolOfisiService.SendDbForPoPurchasesDetail(_date, list, _dic);
                    }
                    else
                    {
                        _logger.Error(string.Format(_localizationService.GetResource("Web.CompanyApi.NotFoundWithName"), "live_petrolofisiapi"));
                    }
                }
                else
                {
                    _logger.Error(string.Format(_localizationService.GetResource("Web.Companies.NotFoundWithName"), companySafeName));
                }
            }
            _logger.Information("Çalışmayan araç Petrol Ofisi veri aktarımı --> task ended.");
        }
        #endregion
    }
}
