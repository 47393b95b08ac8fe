/*
 * Sets the driver view model's gender text to the localized name of the driver's gender enum
 * value. It uses the localization service and the current work context, both resolved from the
 * engine container per call.
 */
using AutoMapper;
using CaldeTec.Core;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.Users;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class DriverUserModelMappingAction : IMappingAction<Driver, DriverUserModel>
    {
        public void Process(Driver source, DriverUserModel destination, ResolutionContext context)
        {
            var _localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var _workContext = EngineContext.Current.Resolve<IWorkContext>();

            destination.GenderName = source.Gender.GetLocalizedEnum(_localizationService, _workContext);
        }
    }
}
