/*
 * Carries only the code and message returned for an expedition rejection.
 */
using TelneRen.Abstract;

namespace TelneRen.Concrete
{
    public class RejectExpeditionResult : IUETDSResult
    {
        public int? ResultCode { get; set; }
        public string ResultMessage { get; set; }
    }
}
