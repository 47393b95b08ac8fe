/*
 * Fills the driver edit model's gender dropdown from the Gender enum and puts a localized "Choose"
 * prompt above the enum values.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Core.Domain.Common;
using CaldeTec.Services.Localization;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Factories.Concrete
{
    public class DriverModelFactory : IDriverModelFactory
    {
        private readonly ILocalizationService _localizationService;

        public DriverModelFactory(ILocalizationService localizationService)
        {
            _localizationService = localizationService;
        }

        public void PrepareDriverModel(DriverUserModel model)
        {
            model.AvailableGenders = Gender.MAN.ToSelectList(false).ToList();
            // The prompt has an empty Value, so it binds back as a null GenderId; it is selected
            // only when the model has no gender yet.
            model.AvailableGenders.Insert(0, new SelectListItem
            {
                Selected = !model.GenderId.HasValue,
                Text = _localizationService.GetResource("Web.Common.Choose"),
                Value = string.Empty
            });
        }
    }
}
