/*
 * Builds the role options for an expense type, one per user role returned by the user service, and
 * marks each role whose id is in the model's selected ids.
 */
using System.Linq;
using System.Web.Mvc;
using CaldeTec.Services.Users;
using CaldeTec.Web.Factories.Abstract;
using CaldeTec.Web.Models.Expenses;

namespace CaldeTec.Web.Factories.Concrete
{
    public class ExpenseTypeModelFactory : IExpenseTypeModelFactory
    {
        private readonly IUserService _userService;

        public ExpenseTypeModelFactory(IUserService userService)
        {
            _userService = userService;
        }

        public void PrepareExpenseTypeModel(ExpenseTypeModel model)
        {
            var userRoles = _userService.GetAllUserRoles(null, null, false, true);
            // Several roles can be marked at once, and no "All" or "Choose" entry is added, so
            // only real roles appear. SelectedUserRoleIds must be non-null, because Contains is
            // called on it for every role.
            model.AvailableUserRoles = userRoles
                .Select(r => new SelectListItem
                {
                    Text = r.Name,
                    Value = r.Id.ToString(),
                    Selected = model.SelectedUserRoleIds.Contains(r.Id)
                }).ToList();
        }
    }
}
