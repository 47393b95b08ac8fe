/*
 * Defines the request and response shapes for a fleet list. DTOFleetRequest wraps a transaction
 * id, a user name and a password. DTOFleet returns a status block with status, response code,
 * message and transaction id, along with a list of fleet ids and names.
 */
using System.Collections.Generic;

namespace CaldeTec.Core.Domain.PetrolOfisi
{
    public class DTOFleet
    {
        public AutomaticResponseInfo automaticResponseInfo { get; set; }
        public List<Fleet> fleetList { get; set; }
    }

    public class AutomaticResponseInfo
    {
        public int status { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public string transactionId { get; set; }
    }

    public class Fleet
    {
        public string fleetId { get; set; }
        public string fleetName { get; set; }
    }

    public class DTOFleetRequest
    {
        public AutomaticRequestInfoResponse AutomaticRequestInfo { get; set; }
    }

    public class AutomaticRequestInfoResponse
    {
        public string TransactionId { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
    }
}
