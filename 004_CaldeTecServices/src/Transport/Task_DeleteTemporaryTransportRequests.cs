/*
 * Scheduled task that runs the SP_DeleteTemporaryTransportRequests stored procedure with no
 * parameters. It logs once before the call and once after, the second entry recording the value
 * ExecuteSqlCommand returns.
 */
using CaldeTec.Core.Domain.Logging;
using CaldeTec.Data;
using CaldeTec.Services.Logging;
using ILogger = CaldeTec.Services.Logging.ILogger;
using CaldeTec.Services.TransportRequests;

namespace CaldeTec.Services.Transport
{
	public class Task_DeleteTemporaryTransportRequests : Tasks.ITask
	{
		private readonly ITransportRequestService _transportRequestService;
		private readonly IDbContext _dbContext;
		private readonly ILogger _logger;

		public Task_DeleteTemporaryTransportRequests(ITransportRequestService transportRequestService,
			IDbContext dbContext,
			ILogger logger)
		{
			this._transportRequestService = transportRequestService;
			this._dbContext = dbContext;
			this._logger = logger;
		}

		public void Execute()
		{
			// This entry is written before the database call, so a run that throws during the
			// procedure leaves a start entry with no matching result entry.
			_logger.Information("Delete temporary transport requests --> task started.");

			var result = _dbContext.ExecuteSqlCommand("EXEC [SP_DeleteTemporaryTransportRequests]");

			// log
			_logger.InsertLog(LogLevel.Information, string.Format("Task \"{0}\" executed with result \"{1}\".", "DeleteTemporaryTransportRequests", result), "");
		}
	}
}
