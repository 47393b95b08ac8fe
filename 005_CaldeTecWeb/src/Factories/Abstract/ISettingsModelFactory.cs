/*
 * Prepares the transport settings model nested in GeneralCommonSettingsModel, through one void
 * method.
 */
using CaldeTec.Web.Models.Settings;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface ISettingsModelFactory
    {
        void PrepareTransportSettingsModel(GeneralCommonSettingsModel.TransportSettingsModel model);
    }
}
