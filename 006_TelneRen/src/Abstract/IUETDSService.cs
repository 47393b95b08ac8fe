using System.Collections.Generic;
using TelneRen.Concrete;

namespace TelneRen.Abstract
{
    /// <summary>
    /// The UETDS calls a caller makes: declare a trip, add its loads, cancel it, test the service.
    /// </summary>
    public interface IUETDSService
    {
        /// <summary>
        /// Declares a new trip (yeniSeferEkleV3).
        /// </summary>
        AddNewExpeditionResult AddNewUETDSExpedition(UETDSCredentials credentials, UETDSExpedition newExpedition, bool forLive = false);

        /// <summary>
        /// Adds loads to a declared trip (sefereYukEkleV3).
        /// </summary>
        AddNewExpeditionFreightResult AddNewUETDSExpeditionFreight(UETDSCredentials credentials, long expeditionId, IList<UETDSFreight> newExpeditionFreights, bool forLive = false);

        /// <summary>
        /// Cancels a declared trip (seferIptalEtV3).
        /// </summary>
        RejectExpeditionResult RejectExpedition(UETDSCredentials credentials, long systemExpeditionId, string reasonTypeId, bool forLive = false);

        /// <summary>
        /// Builds the login pair, or null when either value is blank.
        /// </summary>
        UETDSCredentials CreateUETDSCredentials(string username, string password);

        /// <summary>
        /// Calls the service's echo operation (servisTest).
        /// </summary>
        string ServisTesti(UETDSCredentials credentials, bool forLive = false);
    }
}
