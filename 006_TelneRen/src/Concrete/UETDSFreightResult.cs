/*
 * Reports one freight's outcome, with its order number, code, message and assigned freight id.
 */
using TelneRen.Abstract;

namespace TelneRen.Concrete
{
    public class UETDSFreightResult : IUETDSResult
    {
        public int OrderNumber { get; set; }
        public int? ResultCode { get; set; }
        public string ResultMessage { get; set; }

        public long FreightId { get; set; }
    }
}
