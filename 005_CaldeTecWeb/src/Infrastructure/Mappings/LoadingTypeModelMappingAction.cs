/*
 * Sets the localized name of a loading type's optional input control type on its view model, and
 * leaves an empty string when none is set.
 */
using AutoMapper;
using CaldeTec.Core.Domain.Transport;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Services.Localization;
using CaldeTec.Core;
using CaldeTec.Web.Models.Transport;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class LoadingTypeModelMappingAction : IMappingAction<LoadingType, LoadingTypeModel>
    {
        public void Process(LoadingType source, LoadingTypeModel destination, ResolutionContext context)
        {
            var localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            var workContext = EngineContext.Current.Resolve<IWorkContext>();

            // GetLocalizedEnum needs the non-nullable enum, hence the .Value after the null test.
            destination.InputControlTypeName = source.InputControlType != null ? source.InputControlType.Value.GetLocalizedEnum(localizationService, workContext) : string.Empty;
        }
    }
}
