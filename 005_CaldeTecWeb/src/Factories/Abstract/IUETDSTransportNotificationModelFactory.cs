/*
 * Loads the available company list and the notification status list into a UETDS transport
 * notification list model.
 */
using CaldeTec.Web.Models.UETDS;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IUETDSTransportNotificationModelFactory
    {
        void LoadAvailableCompanyList(UETDSTransportNotificationListModel model);
        void LoadAvailableUETDSTransportNotificationStatusList(UETDSTransportNotificationListModel model);
    }
}
