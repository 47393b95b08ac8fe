/*
 * Two POST actions change stored bonus amounts: one sets the portion amount and the other sets or
 * clears the expire date. Each works on a single record chosen by CurrentAmountId, or on a batch
 * from CurrentAmountIdList when IsUpdatedAll is set. Both reply with JSON carrying correct, status
 * and a localized message, and the status lives in the body rather than in the HTTP response code.
 * Each action checks the ManageBonus permission first, then validates the input and loads entities
 * through the bonus amount service. It then changes and saves them and writes an activity log
 * entry. An exception thrown while saving or logging becomes a status 500 reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.Payments;
using CaldeTec.Services.Localization;
using CaldeTec.Services.Logging;
using CaldeTec.Services.Payments;
using CaldeTec.Services.Security;
using CaldeTec.Web.Models.Payments;

namespace CaldeTec.Web.Controllers
{
    /// <summary>
    /// Empty abstract base whose only content is the filter attributes declared on it, which
    /// subclasses such as BonusAmountController derive along with the class.
    /// </summary>
    [Framework.Security.AppHttpsRequirement(Framework.Security.SslRequirement.Yes)]
    [Framework.Seo.WwwRequirement]
    [Framework.Controllers.CustomAuthorize]
    [Framework.Controllers.NoCache]
    [Framework.Controllers.IsCompanyBlocked]
    [Framework.Controllers.IsCompanyUploadPending]
    public abstract class BaseSystemController : BasePublicController
    { }
    public class BonusAmountController : BaseSystemController
    {
        #region Fields
        /// <summary>
        /// The constructor assigns these services without null checks, so a missing dependency only
        /// shows up when an action first calls it.
        /// </summary>
        private readonly IBonusAmountService _bonusAmountService;
        private readonly ILocalizationService _localizationService;
        private readonly IUserActivityService _userActivityService;
        private readonly IPermissionService _permissionService;

        #endregion

        #region Constructors
        public BonusAmountController(IBonusAmountService bonusAmountService,
            ILocalizationService localizationService,
            IUserActivityService userActivityService,
            IPermissionService permissionService)
        {
            _bonusAmountService = bonusAmountService;
            _localizationService = localizationService;
            _userActivityService = userActivityService;
            _permissionService = permissionService;
        }

        #endregion

        #region Method'
        /// <summary>
        /// Sets PortionAmount on one or many bonus amounts. On success it echoes the value written
        /// and the affected ids, so the client can refresh those rows.
        /// </summary>
        [HttpPost]
        public ActionResult UpdateBonusAmountValue(PortionAmountUpdateModel model)
        {
            // A denied permission still yields a JSON body; the 403 is a field in that body, and
            // the "ManageBonus" name is formatted into the localized message.
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
                return Json(new { correct = false, status = 403, message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBonus") });

            // Zero and negatives are refused (for example 0 or -2.5 gives 422), while no upper
            // limit is checked.
            if (model.AmountValue <= 0)
            {
                return Json(new { correct = false, status = 422, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.BonusAmountValue.CannotBeLowerOrEqualThanZero") });
            }
            // Stays 0 until a save path copies model.AmountValue into it, and it is only returned
            // on success.
            float updatedAmountValue = 0;

            if (model.IsUpdatedAll)
            {
                // Loads every entity whose Id appears in the request list in one query.
                List<BonusAmount> bonusAmountList = _bonusAmountService.Get(x => model.CurrentAmountIdList.Contains(x.Id)).ToList();

                // All ids must exist before anything changes: for ids [3,7,9] with only 3 and 7
                // stored, 2 != 3 gives a 422 and nothing is saved.
                if (bonusAmountList.Count != model.CurrentAmountIdList.Count)
                {
                    return Json(new { correct = false, status = 422, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.InvalidBonusAmountId") });
                }

                // Ids gathered here feed both the comma-joined text of the log message and the
                // log's argument array.
                List<Object> updateLogs = new List<Object>();
                try
                {
                    foreach (BonusAmount b in bonusAmountList)
                    {
                        // The float is converted to decimal for storage, for example 12.5f becomes
                        // 12.5m.
                        b.PortionAmount = Convert.ToDecimal(model.AmountValue);
                        updatedAmountValue = model.AmountValue;
                        b.UpdatedOn = DateTime.Now;
                        updateLogs.Add(b.Id);
                    }
                    // One save call covers the whole batch after every entity has been changed in
                    // memory.
                    _bonusAmountService.UpdateBonusAmountList(bonusAmountList);

                    // Logging runs after the save, so if it throws, the changes are already stored
                    // while the reply reports 500.
                    _userActivityService.InsertActivity(SystemActivityLogTypes.BonusAmountUpdate.SystemKeyword,
                    string.Format(_localizationService.GetResource("ActivityLog.BonusAmount.BonusAmountUpdate"), string.Join(",", updateLogs.ToArray()), model.AmountValue),
                    updateLogs.ToArray());
                }
                catch (Exception ex)
                {
                    return Json(new { correct = false, status = 500, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.InternalServerError") });
                }

                return Json(new { correct = true, status = 200, message = _localizationService.GetResource("Web.BonusAmount.Operations.SuccessfulUpdate"), additionalData = new { value = updatedAmountValue, idList = model.CurrentAmountIdList } });
            }

            // The single-record path, reached only when IsUpdatedAll is false, looks up
            // CurrentAmountId.
            var currentSelectedBonusAmount = _bonusAmountService.Get(x => x.Id == model.CurrentAmountId).FirstOrDefault();

            if (currentSelectedBonusAmount == null)
            {
                // An unknown id gives 404 here, unlike the batch path, which answers 422 for
                // missing ids.
                return Json(new { correct = false, status = 404, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.BonusAmountNotFound") });
            }
            try
            {
                currentSelectedBonusAmount.PortionAmount = Convert.ToDecimal(model.AmountValue);
                updatedAmountValue = model.AmountValue;
                currentSelectedBonusAmount.UpdatedOn = DateTime.Now;
                _bonusAmountService.UpdateBonusAmount(currentSelectedBonusAmount);

                _userActivityService.InsertActivity(SystemActivityLogTypes.BonusAmountUpdate.SystemKeyword,
                string.Format(_localizationService.GetResource("ActivityLog.BonusAmount.BonusAmountUpdate"), currentSelectedBonusAmount.Id, model.AmountValue),
                currentSelectedBonusAmount.Id);
            }
            catch (Exception ex)
            {
                return Json(new { correct = false, status = 500, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.InternalServerError") });
            }

            // The single id is wrapped in a one-element list, so the reply has the same shape as
            // the batch reply.
            return Json(new { correct = true, status = 200, message = _localizationService.GetResource("Web.BonusAmount.Operations.SuccessfulUpdate"), additionalData = new { value = updatedAmountValue, idList = new List<int>() { model.CurrentAmountId } } });
        }

        /// <summary>
        /// Sets or clears ExpireDate on one or many bonus amounts, following the same permission,
        /// lookup, save and log order as UpdateBonusAmountValue.
        /// </summary>
        [HttpPost]
        public ActionResult UpdateBonusAmountExpireDate(ExpireDateUpdateModel model)
        {
            if (!_permissionService.Authorize(StandardPermissionProvider.ManageBonus))
                return Json(new { correct = false, status = 403, message = string.Format(_localizationService.GetResource("Web.Common.NoAccess"), "ManageBonus") });

            // This default is kept only when IsRemoveExpireDate is true, and then the stored and
            // returned dates are null, so the value goes unused.
            DateTime updatedExpireDate = DateTime.Now;

            if (!model.IsRemoveExpireDate)
            {
                // model.ExpireDate is turned into text and parsed back with the current culture's
                // rules, and text that does not parse gives 422.
                if (!DateTime.TryParse(model.ExpireDate.ToString(), out updatedExpireDate))
                {
                    return Json(new { correct = false, status = 422, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.ExpireDate.InvalidDate") });
                }
            }

            if (model.IsUpdatedAll)
            {
                List<BonusAmount> bonusAmountList = _bonusAmountService.Get(x => model.CurrentAmountIdList.Contains(x.Id)).ToList();

                // As in the value update, a single unknown id rejects the whole batch before any
                // entity is touched.
                if (bonusAmountList.Count != model.CurrentAmountIdList.Count)
                {
                    return Json(new { correct = false, status = 422, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.InvalidBonusAmountId") });
                }

                List<Object> updateLogs = new List<Object>();
                try
                {
                    foreach (BonusAmount b in bonusAmountList)
                    {
                        // The remove flag decides for every entity between null and the parsed
                        // date, so a batch never mixes the two.
                        if (model.IsRemoveExpireDate)
                        {
                            b.ExpireDate = null;
                        }
                        else
                        {
                            b.ExpireDate = updatedExpireDate;
                        }
                        b.UpdatedOn = DateTime.Now;
                        updateLogs.Add(b.Id);
                    }
                    _bonusAmountService.UpdateBonusAmountList(bonusAmountList);
                    // The log message formats the raw model.ExpireDate rather than the parsed
                    // value.
                    _userActivityService.InsertActivity(SystemActivityLogTypes.BonusAmountExpireDateUpdate.SystemKeyword,
                    string.Format(_localizationService.GetResource("ActivityLog.BonusAmount.ExpireDate"), string.Join(",", updateLogs.ToArray()), model.ExpireDate),
                    updateLogs.ToArray());
                }
                catch (Exception ex)
                {
                    return Json(new { correct = false, status = 500, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.InternalServerError") });
                }

                // The reply sends only the date part as a short date string in the server's
                // culture, or null when the date was removed.
                return Json(new { correct = true, status = 200, message = _localizationService.GetResource("Web.BonusAmountExpireDate.Operations.SuccessfulUpdate"), additionalData = new { date = (!model.IsRemoveExpireDate ? updatedExpireDate.Date.ToShortDateString() : null), idList = model.CurrentAmountIdList } });
            }

            var currentSelectedBonusAmount = _bonusAmountService.Get(x => x.Id == model.CurrentAmountId).FirstOrDefault();

            if (currentSelectedBonusAmount == null)
            {
                return Json(new { correct = false, status = 404, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.BonusAmountNotFound") });
            }
            try
            {
                // Same choice as the batch loop, applied to the one record found by
                // CurrentAmountId.
                if (model.IsRemoveExpireDate)
                {
                    currentSelectedBonusAmount.ExpireDate = null;
                }
                else
                {
                    currentSelectedBonusAmount.ExpireDate = updatedExpireDate;
                }
                currentSelectedBonusAmount.UpdatedOn = DateTime.Now;
                _bonusAmountService.UpdateBonusAmount(currentSelectedBonusAmount);

                _userActivityService.InsertActivity(SystemActivityLogTypes.BonusAmountUpdate.SystemKeyword,
                string.Format(_localizationService.GetResource("ActivityLog.BonusAmount.ExpireDate"), currentSelectedBonusAmount.Id, model.ExpireDate),
                currentSelectedBonusAmount.Id);
            }
            catch (Exception ex)
            {
                return Json(new { correct = false, status = 500, message = _localizationService.GetResource("Web.BonusAmount.Operations.Errors.InternalServerError") });
            }

            // A one-element id list keeps the reply in the same shape as the batch reply.
            return Json(new { correct = true, status = 200, message = _localizationService.GetResource("Web.BonusAmountExpireDate.Operations.SuccessfulUpdate"), additionalData = new { date = (!model.IsRemoveExpireDate ? updatedExpireDate.Date.ToShortDateString() : null), idList = new List<int>() { model.CurrentAmountId } } });

        }
        #endregion
    }
}
