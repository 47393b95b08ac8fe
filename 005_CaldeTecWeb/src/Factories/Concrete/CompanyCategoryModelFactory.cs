/*
 * Fills a company-category model's user-role and transportation-license option lists, replacing
 * any existing ones. An option is selected when its id appears in the model's matching id
 * collection. The model must not be null, and the two lists are built independently.
 */
using System.Web.Mvc;
using System.Linq;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Companies;
using CaldeTec.Services.Transport;

namespace CaldeTec.Web.Factories.Concrete
{
    public class CompanyCategoryModelFactory : ICompanyCategoryModelFactory
    {
        private readonly IUserService _userService;
        private readonly ITransportationLicenseService _transportationLicenseService;

        public CompanyCategoryModelFactory(IUserService userService,
            ITransportationLicenseService transportationLicenseService
        )
        {
            _userService = userService;
            _transportationLicenseService = transportationLicenseService;
        }
        public void PrepareCompanyCategoryModel(CompanyCategoryModel model)
        {
            // An id in UserRoleIds that matches none of the roles returned here gets no option and
            // so cannot show as selected.
            var userRoles = _userService.GetAllUserRoles(showHidden: false);
            model.AvailableUserRoles = userRoles.Select(x => new SelectListItem()
            {
                Selected = model.UserRoleIds != null && model.UserRoleIds.Contains(x.Id),
                Text = x.Name,
                Value = x.Id.ToString()
            }).ToList();


            var transportationLicenses = _transportationLicenseService
                .GetAllTransportationLicense();
            // The option text joins name and code, so name "Freight" with code "F2" shows as
            // "Freight (F2)".
            model.AvailableTransportationLicenses = transportationLicenses.Select(x => new SelectListItem()
            {
                Selected = model.TransportationLicenseIds != null && model.TransportationLicenseIds.Contains(x.Id),
                Text = $"{x.LicenseName} ({x.LicenseCode})",
                Value = x.Id.ToString()
            }).ToList();
        }
    }
}
