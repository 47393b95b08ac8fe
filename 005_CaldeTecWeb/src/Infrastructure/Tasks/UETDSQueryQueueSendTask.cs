/*
 * Works through a queue of pending transport notifications to an external UETDS service, run as a
 * scheduled task. Execute takes up to 300 of the newest queue rows that are still under their
 * retry limit and are neither sent nor withdrawn. For orders that have a vehicle assigned, or are
 * closed or cancelled, the row's process type picks the path: Insert and Update rows go through
 * DeclareNewFreight, which registers an expedition and then its freights, and Cancel rows go
 * through RejectUETDSExpetion, which withdraws the stored expedition id. Service replies are
 * written as notification records, with per-freight load rows and history rows, and most attempts
 * spend one retry on the queue row. The row's SystemExpeditionId and status carry state from one
 * run to the next, so an Update can withdraw the earlier expedition before declaring again.
 */
using Melritor.Observer.Abstract;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.TransportOrders;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.UETDS;
using CaldeTec.Services.Directory;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Tasks;
using CaldeTec.Services.TransportOrders.Abstract;
using CaldeTec.Services.UETDS;
using CaldeTec.Web.Extensions;
using TelneRen.Concrete;
using TelneRen.Concrete.Enums;
using TelneRen.Concrete.Extensions;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using ILogger = CaldeTec.Services.Logging.ILogger;

namespace CaldeTec.Web.Infrastructure.Tasks
{
    /// <summary>
    /// Called through ITask.Execute. Its fields hold only injected services, so all progress
    /// between runs is kept in the queue rows.
    /// </summary>
    public class UETDSQueryQueueSendTask : ITask
    {
        /// <summary>
        /// Source and sink of queue rows. Rows are read in Execute and written back after each
        /// attempt, or left unchanged when nothing was tried.
        /// </summary>
        private readonly IUETDSQueryQueueService _uetdsQueryQueueService;
        private readonly ITransportOrderVehicleMaterialService _transportOrderVehicleMaterialService;
        private readonly IUETDSTransportNotificationService _uetdsTransportNotificationService;
        private readonly IUETDSTransportNotificationLoadInfoService _uetdsTransportNotificationLoadInfoService;
        private readonly IUEDTSTransportNotificationHistoryService _uetdsTransportNotificationHistoryService;
        /// <summary>
        /// Supplies the withdrawal codes. The code with the lowest Id is sent on every withdrawal.
        /// </summary>
        private readonly IUETDSTransportNotificationCancelCodeService _uetdsTransportNotificationCancelCodeService;
        /// <summary>
        /// Used to map the two-letter ISO codes in freights back to country Ids for the stored load
        /// rows.
        /// </summary>
        private readonly ICountryService _countryService;
        private readonly ILogger _logger;
        /// <summary>
        /// Supplies the generic error text and the label that prefixes freight reply messages.
        /// </summary>
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// The UETDSService client is not injected. Each send method creates a new client per call.
        /// </summary>
        public UETDSQueryQueueSendTask(IUETDSQueryQueueService uetdsQueryQueueService,
            ITransportOrderVehicleMaterialService transportOrderVehicleMaterialService,
            IUETDSTransportNotificationService uetdsTransportNotificationService,
            ICountryService countryService,
            IUETDSTransportNotificationLoadInfoService uetdsTransportNotificationLoadInfoService,
            IUEDTSTransportNotificationHistoryService uetdsTransportNotificationHistoryService,
            IUETDSTransportNotificationCancelCodeService uetdsTransportNotificationCancelCodeService,
            ILogger logger,
            ILocalizationService localizationService)
        {
            this._uetdsQueryQueueService = uetdsQueryQueueService;
            this._transportOrderVehicleMaterialService = transportOrderVehicleMaterialService;
            this._uetdsTransportNotificationService = uetdsTransportNotificationService;
            this._countryService = countryService;
            this._uetdsTransportNotificationLoadInfoService = uetdsTransportNotificationLoadInfoService;
            this._uetdsTransportNotificationHistoryService = uetdsTransportNotificationHistoryService;
            this._uetdsTransportNotificationCancelCodeService = uetdsTransportNotificationCancelCodeService;
            this._logger = logger;
            this._localizationService = localizationService;
        }

        /// <summary>
        /// Handles one batch per call. Rows whose order has none of the vehicle-assigned, closed or
        /// cancelled flags are skipped untouched, so they keep their retry count and are read again
        /// on the next run. Execute catches nothing itself, so an exception outside the two send
        /// methods ends the current run.
        /// </summary>
        public void Execute()
        {
            _logger.Information("UETDS Task --> task started.");

            // Culture is forced before any number or date is formatted, so the freight quantity
            // and the date and time strings sent to the service use en-US rules; the parsing in
            // CreateUETDSTransportNotificfationLoadInfoEntity relies on the resulting '/' and ':'
            // separators.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            // A row qualifies while RetryNumber is below RetryCount, it is not soft-deleted, and
            // its status is neither withdrawn nor successfully sent. Rows are taken newest first,
            // at most 300. ToList reads the whole batch before any row is updated. Example: a row
            // with RetryCount 3 is tried on runs where RetryNumber is 0, 1 and 2, and then drops
            // out.
            foreach (UETDSQueryQueue uetdsQueue in _uetdsQueryQueueService.Get(x => x.RetryNumber < x.RetryCount && x.IsDeleted == false && x.TransportNotificationStatusId != (int)UETDSTransportNotificationStatusEnum.AlreadySentDeleted && x.TransportNotificationStatusId != (int)UETDSTransportNotificationStatusEnum.AlreadySuccessSent).OrderByDescending(a => a.CreatedOn).Take(300).ToList())
            {
                // The order status is read through navigation properties of the queue row.
                TransportOrderStatus transportOrderStatus = uetdsQueue.TransportOrder.TransportOrderStatus;
                if (transportOrderStatus.IsVehicleAssigned || transportOrderStatus.IsClosed || transportOrderStatus.IsCancelled)
                {
                    // Insert and Update may declare an expedition. Cancel only withdraws one.
                    UETDProcessType uetdProcessType = uetdsQueue.UETDSProcessType;
                    if (uetdProcessType != UETDProcessType.Cancel)
                    {
                        if (uetdProcessType == UETDProcessType.Insert)
                        {
                            // An Insert row that has already left NotNotified is not sent again;
                            // spending one retry makes it drop out of the queue once RetryNumber
                            // reaches RetryCount. An expedition kept from an earlier failed
                            // attempt is withdrawn before the order is declared again.
                            if (uetdsQueue.TransportNotificationStatusId == (int)UETDSTransportNotificationStatusEnum.NotNotified)
                            {
                                // A zero SystemExpeditionId short-circuits the withdrawal, and the
                                // order is declared directly. Otherwise the order is declared only
                                // when the withdrawal came back with code 0. A refused withdrawal
                                // leaves the row for the next run, after the logging step has
                                // already charged it a retry.
                                if (uetdsQueue.SystemExpeditionId == 0 || RejectUETDSExpetion(uetdsQueue, false))
                                    DeclareNewFreight(uetdsQueue);
                            }
                            else
                            {
                                uetdsQueue.LastQueryRunDate = DateTime.Now;
                                uetdsQueue.RetryNumber++;
                                _uetdsQueryQueueService.UpdateUETDSQueryQueue(uetdsQueue);
                            }
                        }
                        else if (uetdProcessType == UETDProcessType.Update)
                        {
                            // A zero SystemExpeditionId means no expedition is currently held for
                            // this row, so there is nothing to withdraw and the order is declared
                            // as new.
                            if (uetdsQueue.SystemExpeditionId != 0 && uetdsQueue.TransportNotificationStatusId != (int)UETDSTransportNotificationStatusEnum.AlreadySentDeleted)
                            {
                                // An Update first withdraws the previously accepted expedition and
                                // only resubmits when the service accepted the withdrawal with
                                // code 0.
                                if (RejectUETDSExpetion(uetdsQueue, false))
                                {
                                    DeclareNewFreight(uetdsQueue);
                                }
                            }
                            else
                            {
                                DeclareNewFreight(uetdsQueue);
                            }
                        }
                    }
                    else
                    {
                        // A withdrawal is attempted only when an expedition id is held. Passing
                        // true makes a successful withdrawal mark the row withdrawn and
                        // soft-delete it.
                        if (uetdsQueue.SystemExpeditionId != 0 && uetdsQueue.TransportNotificationStatusId != (int)UETDSTransportNotificationStatusEnum.AlreadySentDeleted)
                        {
                            RejectUETDSExpetion(uetdsQueue, true);
                        }
                        else
                        {
                            // With nothing to withdraw, the row only spends a retry, so it leaves
                            // the queue after RetryCount runs.
                            uetdsQueue.LastQueryRunDate = DateTime.Now;
                            uetdsQueue.RetryNumber++;
                            _uetdsQueryQueueService.UpdateUETDSQueryQueue(uetdsQueue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers an expedition and then its freights, logging each reply, and updates the queue
        /// row. Returns true when the run completed with at least one vehicle row, even if the
        /// service reported errors. Returns false when the order has no vehicle rows or an
        /// exception was caught.
        /// </summary>
        public bool DeclareNewFreight(UETDSQueryQueue uetdsQueue)
        {
            try
            {
                // The IsLive setting chooses live or test mode, both for the service call and for
                // the credentials. Convert.ToBoolean turns a missing (null) setting into false, so
                // a missing key means test mode. Text that is not a boolean throws, and the catch
                // below handles it.
                bool forLive = Convert.ToBoolean(ConfigurationManager.AppSettings["IsLive"]);

                // This count includes soft-deleted vehicle rows. If every vehicle is deleted, the
                // check passes, and First in CreateUETDSExpedition then throws into the catch.
                if (uetdsQueue.TransportOrder.TransportOrderVehicles.Count > 0)
                {
                    //*** Yeni Sefer Servisi - Her Yük Taşımacılığı Servisi Öncesi Çalıştırmalı
                    AddNewExpeditionResult expeditionResult = SendExpeditionToUETDS(uetdsQueue, forLive);
                    // The id is used as returned. A zero or negative id means no expedition was
                    // created, so the freight step below is skipped.
                    long systemExpeditionId = expeditionResult.ExpeditionId;
                    // A non-positive id leaves any stored id in place.
                    if (systemExpeditionId > 0)
                        uetdsQueue.SystemExpeditionId = systemExpeditionId;

                    // The expedition reply is logged whatever its code. The builder returns null
                    // when the order has no active vehicle, and then nothing is inserted.
                    UETDSTransportNotification uetdsTransportNotification = CreateUETDSTransportNotificationEntityForNewNotification(uetdsQueue, expeditionResult);
                    if (uetdsTransportNotification != null)
                    {
                        // The Id of this record is later copied into the load rows and the history
                        // rows.
                        _uetdsTransportNotificationService.InsertUETDSTransportNotification(uetdsTransportNotification);
                    }

                    AddNewExpeditionFreightResult expeditionFreightResult = null;

                    // Freights are attached only to an expedition the service created with a
                    // positive id.
                    if (systemExpeditionId != 0 && systemExpeditionId > 0)
                    {
                        //*** Yeni Teslimat Servisi - Her Yük Taşımacılığı Servisi Öncesi Çalıştırmalı
                        expeditionFreightResult = SendFreightsToUETDS(uetdsQueue, systemExpeditionId, forLive);
                        // Logs the overall freight reply under the localized freight label, as a
                        // record separate from the expedition record.
                        UETDSTransportNotification uetdsTransportNotificationForGeneral = CreateUETDSTransportNotificationEntityForNewNotificationForFreightsGeneral(uetdsQueue, expeditionFreightResult);
                        if (uetdsTransportNotificationForGeneral != null)
                        {
                            _uetdsTransportNotificationService.InsertUETDSTransportNotification(uetdsTransportNotificationForGeneral);
                        }

                        // Per-freight rows are stored only when the service returned per-freight
                        // results.
                        if (expeditionFreightResult.UETDSFreightResults != null && expeditionFreightResult.UETDSFreightResults.Count > 0)
                        {
                            // The load rows point to the expedition's notification record, not the
                            // freight-level one, and copy its status.
                            List<UETDSTransportNotificationLoadInfo> transportNotificationLoadInfoList = CreateUETDSTransportNotificfationLoadInfoEntityForNewNotification(uetdsQueue, uetdsTransportNotification, expeditionFreightResult);
                            _uetdsTransportNotificationLoadInfoService.InsertUETDSTransportNotificationLoadInfo(transportNotificationLoadInfoList);

                            // History rows mirror the load rows just built and reuse their Ids.
                            List<UETDSTransportNotificationHistory> uetdsTransportNotificationHistoryList = CreateUETDSTransportNotificationLoadInfoHistoryEntityForNewNotification(transportNotificationLoadInfoList, uetdsTransportNotification.Id);
                            _uetdsTransportNotificationHistoryService.InsertUEDTSTransportNotificationHistory(uetdsTransportNotificationHistoryList);
                        }
                    }

                    // One timestamp is used for both FirstQueryRunDate and LastQueryRunDate.
                    DateTime lastQueryRunDate = DateTime.Now;

                    // FirstQueryRunDate is set only on the row's first attempt, when RetryNumber
                    // is still 0.
                    if (uetdsQueue.RetryNumber <= 0)
                        uetdsQueue.FirstQueryRunDate = lastQueryRunDate;

                    // Failure means the freight step never ran, the reply has no code, or the code
                    // is positive. A code of 0 takes the success branch, and so does a negative
                    // code, since only values above 0 count as failure here.
                    if ((expeditionFreightResult == null) || !expeditionFreightResult.ResultCode.HasValue || (expeditionFreightResult.ResultCode.HasValue && expeditionFreightResult.ResultCode.Value > 0))
                    {
                        // Stores the service message, or the lower-cased localized error when the
                        // freight step never ran.
                        uetdsQueue.ErrorDescription = expeditionFreightResult != null ? expeditionFreightResult.ResultMessage : _localizationService.GetResource("Web.UETDS.Error").ToLower();
                    }
                    else
                    {
                        // The sent status removes the row from the query used by future runs.
                        uetdsQueue.TransportNotificationStatusId = (int)UETDSTransportNotificationStatusEnum.AlreadySuccessSent;
                        // The expedition id is also kept when a later step fails, and later Update
                        // and Cancel runs withdraw that id.
                        uetdsQueue.SystemExpeditionId = systemExpeditionId;
                    }

                    uetdsQueue.LastQueryRunDate = lastQueryRunDate;
                    // Every completed attempt spends one retry, whether it succeeded or not.
                    uetdsQueue.RetryNumber++;

                    _uetdsQueryQueueService.UpdateUETDSQueryQueue(uetdsQueue);
                }
                else
                {
                    // With no vehicle rows, nothing is sent and the queue row is not saved, so it
                    // comes back next run without spending a retry.
                    return false;
                }
            }
            catch (Exception e)
            {
                List<UETDSFreightResult> result = new List<UETDSFreightResult>();
                // An exception becomes a made-up freight reply with code -1 and the exception
                // message. The failure is then logged the same way as a service reply.
                AddNewExpeditionFreightResult expeditionFreightResult = new AddNewExpeditionFreightResult() { ResultCode = -1, ResultMessage = e.Message, UETDSFreightResults = result };
                UETDSTransportNotification uetdsTransportNotificationForGeneral = CreateUETDSTransportNotificationEntityForNewNotificationForFreightsGeneral(uetdsQueue, expeditionFreightResult);
                if (uetdsTransportNotificationForGeneral != null)
                {
                    _uetdsTransportNotificationService.InsertUETDSTransportNotification(uetdsTransportNotificationForGeneral);
                }

                // The catch also spends a retry, so a row that throws on every run leaves the
                // queue after RetryCount runs.
                uetdsQueue.LastQueryRunDate = DateTime.Now;
                uetdsQueue.RetryNumber++;

                _uetdsQueryQueueService.UpdateUETDSQueryQueue(uetdsQueue);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Withdraws the stored expedition at the service. Returns true only when the service
        /// accepted the withdrawal with code 0; a refusal or a throw outside the logging step
        /// returns false.
        /// </summary>
        public bool RejectUETDSExpetion(UETDSQueryQueue uetdsQueue, bool isCanceled)
        {
            try
            {
                bool forLive = Convert.ToBoolean(ConfigurationManager.AppSettings["IsLive"]);
                // Codes are sorted by Id and the first one is taken. If there are none, First
                // throws, and the catch logs the failure as code -1.
                IOrderedEnumerable<UETDSTransportNotificationCancelCode> uetdsCancelCodeListSorted = _uetdsTransportNotificationCancelCodeService.GetAllUEDTSTransportNotificationCancelCodes().OrderBy(a => a.Id);
                string liveCancelCode = uetdsCancelCodeListSorted.First().CancelCode;

                // Withdraws uetdsQueue.SystemExpeditionId, which Execute only passes when it is
                // non-zero.
                RejectExpeditionResult uetdsRejectResult = SendExpeditionRejectionRequestToUETDS(uetdsQueue, liveCancelCode, forLive);
                // The logging step also updates the queue row, including its retry count, before
                // the result is returned. On success it can zero the stored id.
                RejectUETDSExpetionResultLogs(uetdsQueue, uetdsRejectResult, isCanceled);
                return uetdsRejectResult.ResultCode.HasValue && uetdsRejectResult.ResultCode.Value == 0;
            }
            catch (Exception e)
            {
                // Handled like the catch in DeclareNewFreight: logged as code -1 with the
                // exception text under the freight label, and one retry spent.
                List<UETDSFreightResult> result = new List<UETDSFreightResult>();
                AddNewExpeditionFreightResult expeditionFreightResult = new AddNewExpeditionFreightResult() { ResultCode = -1, ResultMessage = e.Message, UETDSFreightResults = result };
                UETDSTransportNotification uetdsTransportNotificationForGeneral = CreateUETDSTransportNotificationEntityForNewNotificationForFreightsGeneral(uetdsQueue, expeditionFreightResult);
                if (uetdsTransportNotificationForGeneral != null)
                {
                    _uetdsTransportNotificationService.InsertUETDSTransportNotification(uetdsTransportNotificationForGeneral);
                }

                uetdsQueue.LastQueryRunDate = DateTime.Now;
                uetdsQueue.RetryNumber++;

                _uetdsQueryQueueService.UpdateUETDSQueryQueue(uetdsQueue);

                return false;
            }
        }

        /// <summary>
        /// Records the withdrawal response and spends one retry. On code 0 a cancellation is marked
        /// withdrawn and soft-deleted, which keeps it out of later runs; any other row is reset to
        /// not notified with no expedition id, so it stays queued until declared again. Exceptions
        /// here are swallowed, so the queue row may end up not updated.
        /// </summary>
        private void RejectUETDSExpetionResultLogs(UETDSQueryQueue uetdsQueue, RejectExpeditionResult _result, bool isCanceled)
        {
            try
            {
                UETDSTransportNotification uetdsTransportNotification = CreateUETDSTransportNotificationEntityForRejectUETDSExpetionResult(uetdsQueue, _result);
                if (uetdsTransportNotification != null)
                    _uetdsTransportNotificationService.InsertUETDSTransportNotification(uetdsTransportNotification);

                uetdsQueue.RetryNumber++;
                if (_result.ResultCode.HasValue && _result.ResultCode.Value == 0)
                {
                    // IsDeleted follows isCanceled, so a successful withdrawal on the Update or
                    // Insert path leaves the row active.
                    uetdsQueue.IsDeleted = isCanceled;
                    uetdsQueue.TransportNotificationStatusId = isCanceled ? (int)UETDSTransportNotificationStatusEnum.AlreadySentDeleted : (int)UETDSTransportNotificationStatusEnum.NotNotified;
                    // The id is kept after a cancellation. Before a re-declaration it is zeroed,
                    // so if the next declaration fails before an id comes back, the next Insert
                    // run declares directly without withdrawing again.
                    if (!isCanceled)
                        uetdsQueue.SystemExpeditionId = 0;
                    // LastQueryRunDate is refreshed only when the withdrawal was accepted.
                    uetdsQueue.LastQueryRunDate = DateTime.Now;
                }

                _uetdsQueryQueueService.UpdateUETDSQueryQueue(uetdsQueue);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps a withdrawal reply to a notification record. A missing code is stored as -1 and,
        /// like any positive code, marks the record failed. Code 0 and negative codes count as
        /// success. Returns null if building throws.
        /// </summary>
        private UETDSTransportNotification CreateUETDSTransportNotificationEntityForRejectUETDSExpetionResult(UETDSQueryQueue uetdsQueue, RejectExpeditionResult result)
        {
            try
            {
                bool isSuccess = true;
                if ((!result.ResultCode.HasValue || (result.ResultCode.HasValue && result.ResultCode.Value > 0)))
                    isSuccess = false;

                return CreateUETDSTransportNotificationEntity(uetdsQueue, result.ResultCode.HasValue ? result.ResultCode.Value : -1, result.ResultMessage, isSuccess);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the chosen withdrawal code together with the stored expedition id, using the
        /// company's credentials for the selected mode.
        /// </summary>
        private RejectExpeditionResult SendExpeditionRejectionRequestToUETDS(UETDSQueryQueue uetdsQueue, string rejectionTypeId, bool forLive = false)
        {
            UETDSService uetdsService = new UETDSService();
            UETDSCredentials uetdsCredentials = CreateCredentials(uetdsQueue.CompanyId, forLive);

            return uetdsService.RejectExpedition(uetdsCredentials, uetdsQueue.SystemExpeditionId, rejectionTypeId, forLive);
        }

        /// <summary>
        /// SortingNumber in the history starts at 0, while the load rows it copies start at 1 (the
        /// i + 1 in CreateUETDSTransportNotificfationLoadInfoEntityForNewNotification).
        /// </summary>
        private List<UETDSTransportNotificationHistory> CreateUETDSTransportNotificationLoadInfoHistoryEntityForNewNotification(List<UETDSTransportNotificationLoadInfo> uetdsTransportNotificationLoadInfoList, int uetdsTransportOrderNotificationId)
        {
            List<UETDSTransportNotificationHistory> uetdsTransportNotificationHistoryList = new List<UETDSTransportNotificationHistory>();
            for (int i = 0; i < uetdsTransportNotificationLoadInfoList.Count; i++)
            {
                var uetdsTransportNotificationHistory = CreateUETDSTransportNotificationLoadInfoHistoryEntity(uetdsTransportNotificationLoadInfoList[i], uetdsTransportOrderNotificationId, i);
                uetdsTransportNotificationHistoryList.Add(uetdsTransportNotificationHistory);
            }

            return uetdsTransportNotificationHistoryList;
        }

        /// <summary>
        /// Copies a stored load row, field by field, into a history row. The load row's Id and the
        /// notification Id link the history row to both.
        /// </summary>
        private UETDSTransportNotificationHistory CreateUETDSTransportNotificationLoadInfoHistoryEntity(UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo, int uetdsTransportOrderNotificationId, int index)
        {
            return new UETDSTransportNotificationHistory()
            {
                UETDSTransportNotificationId = uetdsTransportOrderNotificationId,
                UETDSTransportNotificationLoadInfoId = uetdsTransportNotificationLoadInfo.Id,
                SenderTaxNumber = uetdsTransportNotificationLoadInfo.SenderTaxNumber,
                SenderCompanyName = uetdsTransportNotificationLoadInfo.SenderCompanyName,
                ReceiverTaxNumber = uetdsTransportNotificationLoadInfo.ReceiverTaxNumber,
                ReceiverCompanyName = uetdsTransportNotificationLoadInfo.ReceiverCompanyName,
                LoadingCountryCode = uetdsTransportNotificationLoadInfo.LoadingCountryCode,
                LoadingProvinceMernisCode = uetdsTransportNotificationLoadInfo.LoadingProvinceMernisCode,
                LoadingTownMernisCode = uetdsTransportNotificationLoadInfo.LoadingTownMernisCode,
                UnloadingCountryCode = uetdsTransportNotificationLoadInfo.UnloadingCountryCode,
                UnloadingProvinceMernisCode = uetdsTransportNotificationLoadInfo.UnloadingProvinceMernisCode,
                UnloadingTownMernisCode = uetdsTransportNotificationLoadInfo.UnloadingTownMernisCode,
                LoadingDateTime = uetdsTransportNotificationLoadInfo.LoadingDateTime,
                UnloadingDateTime = uetdsTransportNotificationLoadInfo.UnloadingDateTime,
                MeasureCode = uetdsTransportNotificationLoadInfo.MeasureCode,
                LoadQuantity = uetdsTransportNotificationLoadInfo.LoadQuantity,
                UNNumber = uetdsTransportNotificationLoadInfo.UNNumber,
                UNCarryType = uetdsTransportNotificationLoadInfo.UNCarryType,
                TransportOrderVehicleMaterialId = uetdsTransportNotificationLoadInfo.TransportOrderVehicleMaterialId,
                SortingNumber = index,
                UETDSNotificationResultCode = uetdsTransportNotificationLoadInfo.UETDSNotificationResultCode,
                UETDSNotificationResultMessage = uetdsTransportNotificationLoadInfo.UETDSNotificationResultMessage,
                UETDSNotificationReferenceNumber = uetdsTransportNotificationLoadInfo.UETDSNotificationReferenceNumber,
                UETDSTransportNotificationStatusId = uetdsTransportNotificationLoadInfo.UETDSTransportNotificationStatusId,
                IsDeleted = false,
                CreatedOn = DateTime.Now,
                CreatedByUserId = 1
            };
        }

        /// <summary>
        /// Builds one load row for each per-freight result. The freights are rebuilt from the order
        /// rather than taken from the list that was sent. Result i, freight i and destination
        /// material i line up because both lists walk the active unloading destinations and their
        /// active materials in the same nested order.
        /// </summary>
        private List<UETDSTransportNotificationLoadInfo> CreateUETDSTransportNotificfationLoadInfoEntityForNewNotification(UETDSQueryQueue uetdsQueue, UETDSTransportNotification uetdsTransportNotification, AddNewExpeditionFreightResult _expeditionFreightResult)
        {
            List<UETDSTransportNotificationLoadInfo> uetdsTransportNotificationLoadInfoList = new List<UETDSTransportNotificationLoadInfo>();

            IList<UETDSFreight> _freights = CreateUETDSFreights(uetdsQueue);

            List<TransportRequestDestinationMaterial> transportOrderRequestDestinationMaterials = new List<TransportRequestDestinationMaterial>();
            // Flattens the active materials of the active unloading destinations, in the same
            // nesting order used by CreateUETDSFreights.
            foreach (var item in GetTransportOrderUnloadingDestinationList(uetdsQueue.TransportOrder).Where(a => a.IsDeleted == false).ToList())
            {
                var destinationMaterialList = item.TransportRequestDestinationMaterials.Where(a => a.IsDeleted == false).ToList();
                transportOrderRequestDestinationMaterials.AddRange(destinationMaterialList);
            }

            // Each load line takes the vehicle-material row of its own destination material, or
            // the first unloading row of the order when none matches. If there is none at all, the
            // loop below throws on its Id and the throw reaches DeclareNewFreight's catch after
            // the expedition has already been stored.
            List<TransportOrderVehicleMaterial> transportOrderVehicleMaterials = _transportOrderVehicleMaterialService.GetAllTransportOrderVehicleMaterials(transportOrderId: uetdsQueue.TransportOrder.Id).Where(x => x.TransportRequestDestinationMaterial.TransportRequestDestination.TransportRequestDestinationType.IsUnloadingDestination == true && x.IsDeleted == false).ToList();
            // The first unloading vehicle-material row of the order serves as the fallback for
            // materials without their own row.
            TransportOrderVehicleMaterial transportOrderVehicleMaterial = transportOrderVehicleMaterials.FirstOrDefault();

            for (int i = 0; i < _expeditionFreightResult.UETDSFreightResults.Count; i++)
            {
                UETDSTransportNotification uetdsTransportNotification_ = uetdsTransportNotification;
                UETDSFreight freight = _freights[i];
                int transportRequestDestinationMaterialId = transportOrderRequestDestinationMaterials[i].Id;
                // Example: if material 7 has its own vehicle-material row, that row's Id is used.
                // Material 8, with no row of its own, gets the Id of the first row.
                int transportOrderVehicleMaterialId = (transportOrderVehicleMaterials.FirstOrDefault(x => x.TransportRequestDestinationMaterial.Id == transportRequestDestinationMaterialId) ?? transportOrderVehicleMaterial).Id;
                // A per-freight result with no code is stored as -1.
                int statusCode = _expeditionFreightResult.UETDSFreightResults[i].ResultCode.HasValue ? _expeditionFreightResult.UETDSFreightResults[i].ResultCode.Value : -1;
                string responseMessage = _expeditionFreightResult.UETDSFreightResults[i].ResultMessage;
                // The FreightId returned by the service is kept as the reference number.
                long referenceNumber = _expeditionFreightResult.UETDSFreightResults[i].FreightId;

                UETDSTransportNotificationLoadInfo uetdsTransportNotificationLoadInfo = CreateUETDSTransportNotificfationLoadInfoEntity(uetdsTransportNotification_, freight, transportRequestDestinationMaterialId, transportOrderVehicleMaterialId, statusCode, responseMessage, referenceNumber, i + 1);
                uetdsTransportNotificationLoadInfoList.Add(uetdsTransportNotificationLoadInfo);
            }

            return uetdsTransportNotificationLoadInfoList;
        }

        /// <summary>
        /// Turns a sent freight back into a load row by parsing its date and time strings. Dates
        /// are split on '/' as day/month/year and times on ':' as hour/minute, so 'd/m/y' with
        /// 'h:mm' becomes DateTime(y, m, d, h, mm, 0), with seconds set to 0.
        /// </summary>
        private UETDSTransportNotificationLoadInfo CreateUETDSTransportNotificfationLoadInfoEntity(UETDSTransportNotification uetdsTransportNotification, UETDSFreight _uetdsFreight, int _TransportRequestDestinationMaterialId, int _TransportOrderVehicleMaterialId, int statusCode, string responseMessage, long referenceNumber, int index)
        {
            // The full country list is fetched on every call, which is once per load row.
            IList<Country> _countryList = _countryService.GetAllCountries();

            var loadingDateSplit = _uetdsFreight.LoadingDate.Split('/');
            var loadingTimeSplit = _uetdsFreight.LoadingTime.Split(':');
            var loadingDateTime = new DateTime(Convert.ToInt32(loadingDateSplit[2]), Convert.ToInt32(loadingDateSplit[1]), Convert.ToInt32(loadingDateSplit[0]), Convert.ToInt32(loadingTimeSplit[0]), Convert.ToInt32(loadingTimeSplit[1]), 0);

            var unLoadingDateSplit = _uetdsFreight.UnloadingDate.Split('/');
            var unLoadingTimeSplit = _uetdsFreight.UnloadingTime.Split(':');
            var unLoadingDateTime = new DateTime(Convert.ToInt32(unLoadingDateSplit[2]), Convert.ToInt32(unLoadingDateSplit[1]), Convert.ToInt32(unLoadingDateSplit[0]), Convert.ToInt32(unLoadingTimeSplit[0]), Convert.ToInt32(unLoadingTimeSplit[1]), 0);

            // Empty sender and receiver tax numbers are stored as "0". Country Ids come from a
            // case-insensitive ISO code match, and a code with no match leaves FirstOrDefault
            // null, so reading Id throws. The unit is Kg, as in CreateUETDSFreights, and the
            // quantity string is parsed back under the en-US culture set in Execute.
            return new UETDSTransportNotificationLoadInfo()
            {
                UETDSTransportNotificationId = uetdsTransportNotification.Id,
                SenderTaxNumber = !string.IsNullOrEmpty(_uetdsFreight.SenderTaxNumber) ? _uetdsFreight.SenderTaxNumber : "0",
                SenderCompanyName = _uetdsFreight.SenderName,
                ReceiverTaxNumber = !string.IsNullOrEmpty(_uetdsFreight.ReceiverTaxNumber) ? _uetdsFreight.ReceiverTaxNumber : "0",
                ReceiverCompanyName = _uetdsFreight.ReceiverName,
                LoadingCountryCode = _countryList.FirstOrDefault(x => x.TwoLetterIsoCode.ToLower() == _uetdsFreight.LoadingCountryCode.ToLower()).Id,
                LoadingProvinceMernisCode = _uetdsFreight.LoadingCityCode,
                LoadingTownMernisCode = _uetdsFreight.LoadingDistrictCode,
                UnloadingCountryCode = _countryList.FirstOrDefault(x => x.TwoLetterIsoCode.ToLower() == _uetdsFreight.UnloadingCountryCode.ToLower()).Id,
                UnloadingProvinceMernisCode = _uetdsFreight.UnloadingCityCode,
                UnloadingTownMernisCode = _uetdsFreight.UnloadingDistrictCode,
                LoadingDateTime = loadingDateTime,
                UnloadingDateTime = unLoadingDateTime,
                MeasureCode = FreightQuantityUnit.Kg.GetFriendlyName(),
                LoadQuantity = Convert.ToDecimal(_uetdsFreight.FreightQuantity),
                UNNumber = _uetdsFreight.UNId,
                UNCarryType = (int)_uetdsFreight.TransportationTypeCode,
                TransportOrderVehicleMaterialId = _TransportOrderVehicleMaterialId,
                TransportRequestDestinationMaterialId = _TransportRequestDestinationMaterialId,
                SortingNumber = index,
                UETDSNotificationResultCode = statusCode,
                UETDSNotificationResultMessage = responseMessage,
                UETDSNotificationReferenceNumber = referenceNumber,
                UETDSTransportNotificationStatusId = uetdsTransportNotification.UETDSTransportNotificationStatusId,
                IsDeleted = false,
                CreatedOn = DateTime.Now,
                CreatedByUserId = 1
            };
        }

        /// <summary>
        /// Maps the expedition reply. Code 0 or a negative code counts as success, and a missing or
        /// positive code as failure, with a missing code stored as -1. Returns null if building
        /// throws.
        /// </summary>
        private UETDSTransportNotification CreateUETDSTransportNotificationEntityForNewNotification(UETDSQueryQueue uetdsQueue, AddNewExpeditionResult _expeditionResult)
        {
            try
            {
                bool isSuccess = true;

                if ((!_expeditionResult.ResultCode.HasValue || (_expeditionResult.ResultCode.HasValue && _expeditionResult.ResultCode.Value > 0)))
                    isSuccess = false;

                return CreateUETDSTransportNotificationEntity(uetdsQueue, _expeditionResult.ResultCode.HasValue ? _expeditionResult.ResultCode.Value : -1, _expeditionResult.ResultMessage, isSuccess);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Maps the freight-level reply the same way. The message is lower-cased and prefixed with
        /// the localized freight label. Returns null if building throws.
        /// </summary>
        private UETDSTransportNotification CreateUETDSTransportNotificationEntityForNewNotificationForFreightsGeneral(UETDSQueryQueue uetdsQueue, AddNewExpeditionFreightResult _expeditionFreightResult)
        {
            try
            {
                bool isSuccess = true;

                if ((_expeditionFreightResult == null || !_expeditionFreightResult.ResultCode.HasValue || (_expeditionFreightResult.ResultCode.HasValue && _expeditionFreightResult.ResultCode.Value > 0)))
                    isSuccess = false;

                return CreateUETDSTransportNotificationEntity(uetdsQueue, _expeditionFreightResult.ResultCode.HasValue ? _expeditionFreightResult.ResultCode.Value : -1, _localizationService.GetResource("web.shipment.load.notification") + " : " + _expeditionFreightResult.ResultMessage.ToLower(), isSuccess);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a notification record from the first non-deleted vehicle of the order: its
        /// vehicle id, plate and driver id, or an empty driver id when no driver is set. The second
        /// plate and second driver are left empty. Returns null when the order has no active
        /// vehicle or when anything throws.
        /// </summary>
        private UETDSTransportNotification CreateUETDSTransportNotificationEntity(UETDSQueryQueue uetdsQueue, int statusCode, string responseMessage, bool isSuccess = true)
        {
            try
            {
                TransportOrder _transportOrder = uetdsQueue.TransportOrder;
                if ((_transportOrder.TransportOrderVehicles != null && _transportOrder.TransportOrderVehicles.Count > 0) && _transportOrder.TransportOrderVehicles.FirstOrDefault(a => a.IsDeleted == false) != null)
                {
                    UETDSTransportNotification uetdsTransportNotification = new UETDSTransportNotification()
                    {
                        CompanyId = uetdsQueue.CompanyId,
                        TransportOrderId = uetdsQueue.TransportOrderId,
                        TransportVehicleId = _transportOrder.TransportOrderVehicles.First(a => a.IsDeleted == false).TransportVehicleId,
                        PlateNumber1 = _transportOrder.TransportOrderVehicles.First(a => a.IsDeleted == false).TransportVehicle.VehiclePlateNumber,
                        PlateNumber2 = string.Empty,
                        Driver1IDNumber = _transportOrder.TransportOrderVehicles.First(a => a.IsDeleted == false).DriverUser != null ? _transportOrder.TransportOrderVehicles.First(a => a.IsDeleted == false).DriverUser.IDNumber : "",
                        Driver2IDNumber = string.Empty,
                        UETDSNotificationResultCode = statusCode,
                        UETDSNotificationResultMessage = responseMessage,
                        IsDeleted = false,
                        CreatedOn = DateTime.Now,
                        CreatedByUserId = 1
                    };

                    // The stored status depends only on isSuccess, never on statusCode itself.
                    if (isSuccess)
                        uetdsTransportNotification.UETDSTransportNotificationStatusId = (int)UETDSTransportNotificationStatusEnum.AlreadySuccessSent;
                    else
                        uetdsTransportNotification.UETDSTransportNotificationStatusId = (int)UETDSTransportNotificationStatusEnum.NotifyFail;

                    return uetdsTransportNotification;
                }
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Returns the request's unloading destinations that are not soft-deleted, in collection
        /// order. Callers filter on IsDeleted again, which changes nothing.
        /// </summary>
        private List<TransportRequestDestination> GetTransportOrderUnloadingDestinationList(TransportOrder transportOrder)
        {
            return transportOrder.TransportRequest.TransportRequestDestinations.Where(x => x.TransportRequestDestinationType.IsUnloadingDestination && x.IsDeleted == false).ToList();
        }

        private TransportRequestDestination GetTransportOrderLoadingDestination(TransportOrder transportOrder)
        {
            // The loading destination is the non-deleted loading row with route sequence 0. When
            // none exists this returns null, and CreateUETDSFreights then throws on its first
            // material.
            return transportOrder.TransportRequest.TransportRequestDestinations.FirstOrDefault(x => x.TransportRequestDestinationType.IsLoadingDestination && x.IsDeleted == false && x.TransportationRouteSequence == 0);
        }

        /// <summary>
        /// Uses a new client per call. The expedition carries the plate, the driver and the planned
        /// times of the order.
        /// </summary>
        private AddNewExpeditionResult SendExpeditionToUETDS(UETDSQueryQueue uetdsQueue, bool forLive = false)
        {
            UETDSService uetdsService = new UETDSService();
            UETDSExpedition uetdsExpedition = CreateUETDSExpedition(uetdsQueue.TransportOrder);
            UETDSCredentials uetdsCredentials = CreateCredentials(uetdsQueue.CompanyId, forLive);

            return uetdsService.AddNewUETDSExpedition(uetdsCredentials, uetdsExpedition, forLive);
        }

        /// <summary>
        /// Freights are built here for sending and built again from the same order when the load
        /// rows are stored.
        /// </summary>
        private AddNewExpeditionFreightResult SendFreightsToUETDS(UETDSQueryQueue uetdsQueue, long systemExpeditionId, bool forLive = false)
        {
            UETDSService uetdsService = new UETDSService();
            IList<UETDSFreight> freights = CreateUETDSFreights(uetdsQueue);
            UETDSCredentials uetdsCredentials = CreateCredentials(uetdsQueue.CompanyId, forLive);

            return uetdsService.AddNewUETDSExpeditionFreight(uetdsCredentials, systemExpeditionId, freights, forLive);
        }

        /// <summary>
        /// Builds one freight for each non-deleted material of each active unloading destination,
        /// all with the single loading destination as sender. Missing planned dates fall back to
        /// the current time. The city code uses CityCode when present, otherwise CityId. The town
        /// code is always converted from TownCode. The freight type is the material group code cast
        /// to FreightType, and the weight goes out in Kg as a string formatted under the current
        /// culture.
        /// </summary>
        private IList<UETDSFreight> CreateUETDSFreights(UETDSQueryQueue uetdsQueue)
        {
            IList<UETDSFreight> result = new List<UETDSFreight>();

            TransportRequest transportRequest = uetdsQueue.TransportOrder.TransportRequest;
            TransportRequestDestination transportOrderLoadingDestination = GetTransportOrderLoadingDestination(uetdsQueue.TransportOrder);
            foreach (var transportOrderUnloadingDestination in GetTransportOrderUnloadingDestinationList(uetdsQueue.TransportOrder).Where(a => a.IsDeleted == false).ToList())
            {
                foreach (var unloadDestinationMaterial in transportOrderUnloadingDestination.TransportRequestDestinationMaterials.Where(a => a.IsDeleted == false).ToList())
                {
                    UETDSFreight uetdsFreight = new UETDSFreight()
                    {
                        TransportationTypeCode = unloadDestinationMaterial.TransportTypeId == (int)UETDSTransportTypeIdEnum.All ? TransportationTypeCode.All : TransportationTypeCode.Part,
                        SenderTaxNumber = transportOrderLoadingDestination.TransportDestination.Customer.TaxNumber,
                        SenderName = transportOrderLoadingDestination.TransportDestination.Customer.CustomerName,
                        ReceiverTaxNumber = transportOrderUnloadingDestination.TransportDestination.Customer.TaxNumber,
                        ReceiverName = transportOrderUnloadingDestination.TransportDestination.Customer.CustomerName,
                        LoadingCountryCode = transportOrderLoadingDestination.TransportDestination.Country.TwoLetterIsoCode,
                        LoadingCityCode = transportOrderLoadingDestination.TransportDestination.City.CityCode != null ? Convert.ToInt32(transportOrderLoadingDestination.TransportDestination.City.CityCode) : transportOrderLoadingDestination.TransportDestination.CityId,
                        LoadingDistrictCode = Convert.ToInt32(transportOrderLoadingDestination.TransportDestination.Town.TownCode),
                        UnloadingCountryCode = transportOrderUnloadingDestination.TransportDestination.Country.TwoLetterIsoCode,
                        UnloadingCityCode = transportOrderUnloadingDestination.TransportDestination.City.CityCode != null ? Convert.ToInt32(transportOrderUnloadingDestination.TransportDestination.City.CityCode) : transportOrderUnloadingDestination.TransportDestination.CityId,
                        UnloadingDistrictCode = Convert.ToInt32(transportOrderUnloadingDestination.TransportDestination.Town.TownCode),
                        LoadingDate = (transportRequest.PlannedLoadingDateTime ?? DateTime.Now).CustomDateConverter(),
                        LoadingTime = (transportRequest.PlannedLoadingDateTime ?? DateTime.Now).CustomTimeConverter(),
                        UnloadingDate = (transportRequest.PlannedUnloadingDateTime ?? DateTime.Now).CustomDateConverter(),
                        UnloadingTime = (transportRequest.PlannedUnloadingDateTime ?? DateTime.Now).CustomTimeConverter(),
                        FreightType = (FreightType)Convert.ToInt32(unloadDestinationMaterial.MaterialProductGroup.MaterialGroup.MaterialGroupCode),
                        FreightTypeOtherDescription = unloadDestinationMaterial.Description,
                        FreightQuantityUnit = FreightQuantityUnit.Kg,
                        FreightQuantity = unloadDestinationMaterial.OrderWeight.ToString(),
                        UNId = unloadDestinationMaterial.UnNumber,
                        DangerousMaterialTransportationType = string.Empty,
                        ExamptionType = uetdsQueue.TransportOrder.ServiceCode
                    };

                    result.Add(uetdsFreight);
                }
            }

            return result;
        }

        /// <summary>
        /// Calls ServisTesti on a new client with the company's credentials for the selected mode
        /// and returns the reply string.
        /// </summary>
        private string ServisTesti(UETDSQueryQueue uetdsQueue, bool forLive = false)
        {
            UETDSService uetdsService = new UETDSService();

            UETDSCredentials uetdsCredentials = CreateCredentials(uetdsQueue.CompanyId, forLive);

            return uetdsService.ServisTesti(uetdsCredentials, forLive);
        }

        /// <summary>
        /// Uses the first non-deleted vehicle. First throws when no vehicle is active, and a
        /// vehicle without a DriverUser throws on IDNumber. Missing planned times fall back to the
        /// current time. A new GUID is sent as the firm expedition number on every call, so each
        /// attempt declares under a different number.
        /// </summary>
        private UETDSExpedition CreateUETDSExpedition(TransportOrder _transportOrder)
        {
            UETDSExpedition uetdsExpedition = new UETDSExpedition
            {
                Plate1 = _transportOrder.TransportOrderVehicles.First(a => a.IsDeleted == false).TransportVehicle.VehiclePlateNumber,
                Plate2 = string.Empty,
                Driver1IdentityNumber = _transportOrder.TransportOrderVehicles.First(a => a.IsDeleted == false).DriverUser.IDNumber,
                Driver2IdentityNumber = string.Empty,
                StartedDate = _transportOrder.TransportRequest.PlannedLoadingDateTime.HasValue
                    ? _transportOrder.TransportRequest.PlannedLoadingDateTime.Value.CustomDateConverter()
                    : DateTime.Now.CustomDateConverter(),
                StartedTime = _transportOrder.TransportRequest.PlannedLoadingDateTime.HasValue
                    ? _transportOrder.TransportRequest.PlannedLoadingDateTime.Value.CustomTimeConverter()
                    : DateTime.Now.CustomTimeConverter(),
                FinishedDate = _transportOrder.TransportRequest.PlannedUnloadingDateTime.HasValue
                    ? _transportOrder.TransportRequest.PlannedUnloadingDateTime.Value.CustomDateConverter()
                    : DateTime.Now.CustomDateConverter(),
                FinishedTime = _transportOrder.TransportRequest.PlannedUnloadingDateTime.HasValue
                    ? _transportOrder.TransportRequest.PlannedUnloadingDateTime.Value.CustomTimeConverter()
                    : DateTime.Now.CustomTimeConverter(),
                FirmExpeditionNumber = Guid.NewGuid().ToString()
            };

            return uetdsExpedition;
        }

        /// <summary>
        /// Test mode uses one shared test account for every company. Live mode has settings only
        /// for company ids 1 and 2, and any other id gets null credentials, which are passed on to
        /// the service as they are.
        /// </summary>
        private UETDSCredentials CreateCredentials(int _companyId, bool forLive = false)
        {
            UETDSService uetdsService = new UETDSService();

            UETDSCredentials uetdsCredentials = null;
            if (forLive == false)
            {
                uetdsCredentials = uetdsService.CreateUETDSCredentials(ConfigurationManager.AppSettings["uetdsTestUsername"], ConfigurationManager.AppSettings["uetdsTestPassword"]);
            }
            else
            {
                if (_companyId == 1)
                {
                    uetdsCredentials = uetdsService.CreateUETDSCredentials(ConfigurationManager.AppSettings["uetdsLiveMeldelixUsername"], ConfigurationManager.AppSettings["uetdsLiveMeldelixPassword"]);
                }
                else if (_companyId == 2)
                {
                    uetdsCredentials = uetdsService.CreateUETDSCredentials(ConfigurationManager.AppSettings["uetdsLiveDalrevoUsername"], ConfigurationManager.AppSettings["uetdsLiveDalrevoPassword"]);
                }
            }

            return uetdsCredentials;
        }
    }
}
