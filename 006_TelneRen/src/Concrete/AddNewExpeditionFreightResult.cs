/*
 * Carries the outcome of adding freights to an expedition: an overall code and message, plus one
 * UETDSFreightResult per freight.
 */
using TelneRen.Abstract;
using System.Collections.Generic;

namespace TelneRen.Concrete
{
    public class AddNewExpeditionFreightResult : IUETDSResult
    {
        /// <summary>
        /// The list is created here, so callers can enumerate or add to it without a null check
        /// unless a setter later assigns null.
        /// </summary>
        public AddNewExpeditionFreightResult()
        {
            if (UETDSFreightResults == null)
            {
                UETDSFreightResults = new List<UETDSFreightResult>();
            }
        }

        public int? ResultCode { get; set; }
        public string ResultMessage { get; set; }

        public IList<UETDSFreightResult> UETDSFreightResults { get; set; }
    }
}
