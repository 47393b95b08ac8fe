/*
 * Runs the expired-request closing step as a scheduled task. It asks the transport request service
 * for one status and passes that status's Id to the SP_CloseExpiredTransportRequests stored
 * procedure. It then writes the value returned by the command to the log. If the status lookup
 * returns nothing, the procedure is not run and nothing is logged.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using CaldeTec.Core.Data;
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Core.Domain.TransportRequests;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Data;
using CaldeTec.Services.TransportRequests;
using CaldeTec.Services.Logging;
using ILogger = CaldeTec.Services.Logging.ILogger;

namespace CaldeTec.Services.Transport
{
	public class Task_CloseExpiredTransportRequests : Tasks.ITask
	{
		private readonly ITransportRequestService _transportRequestService;
		private readonly IDbContext _dbContext;
		private readonly IDataProvider _dataProvider;
		private readonly ILogger _logger;

		public Task_CloseExpiredTransportRequests(ITransportRequestService transportRequestService,
			IDbContext dbContext,
			IDataProvider dataProvider,
			ILogger logger)
		{
			this._transportRequestService = transportRequestService;
			this._dbContext = dbContext;
			this._dataProvider = dataProvider;
			this._logger = logger;
		}

		public void Execute()
		{
			// get the completed transportRequestStatus
			var transportRequestStatus = _transportRequestService.GetAllTransportRequestStatus(null, false, false, false, true).FirstOrDefault();

			// With no matching status there is no id to pass, so the task ends without calling the
			// database or writing a log entry.
			if (transportRequestStatus != null)
			{
				// The parameter is named statusId and typed Int32 so that it binds to the
				// @statusId placeholder in the EXEC text below.
				var paramStatusId = _dataProvider.GetParameter();
				paramStatusId.ParameterName = "statusId";
				paramStatusId.DbType = DbType.Int32;
				paramStatusId.Value = transportRequestStatus.Id;

				var result = _dbContext.ExecuteSqlCommand("EXEC [SP_CloseExpiredTransportRequests] @statusId", false, 600, paramStatusId);

				// log
				_logger.InsertLog(LogLevel.Information, string.Format("Task \"{0}\" executed with result \"{1}\".", "CloseExpiredTransportRequests", result), "");
			}
		}
	}
}
