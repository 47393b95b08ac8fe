/*
 * Carries the result code and message, plus the new expedition's id and firm number.
 */
namespace TelneRen.Concrete
{
    public class AddNewExpeditionResult : Abstract.IUETDSResult
    {
        public int? ResultCode { get; set; }
        public string ResultMessage { get; set; }

        public long ExpeditionId { get; set; }
        public string FirmExpeditionNumber { get; set; }
    }
}
