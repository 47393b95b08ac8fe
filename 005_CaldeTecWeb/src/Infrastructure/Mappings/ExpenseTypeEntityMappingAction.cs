/*
 * Rebuilds an expense type's user-role collection from the role ids selected in the view model,
 * looking up each id through the user service.
 */
using AutoMapper;
using CaldeTec.Core.Infrastructure;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Services.Users;
using CaldeTec.Web.Models.Expenses;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class ExpenseTypeEntityMappingAction : IMappingAction<ExpenseTypeModel, ExpenseType>
    {
        public void Process(ExpenseTypeModel source, ExpenseType destination, ResolutionContext context)
        {
            var _userService = EngineContext.Current.Resolve<IUserService>();

            // Clearing first makes the collection end up holding exactly the roles found for the
            // selected ids, so an empty selection leaves no roles.
            destination.ExpenseTypeUserRoles.Clear();

            for (int i = 0; i < source.SelectedUserRoleIds.Count; i++)
            {
                var selectedUserRoleId = source.SelectedUserRoleIds[i];
                var currentRole = _userService.GetUserRoleById(selectedUserRoleId);

                // Ids with no matching role are skipped without failing the mapping.
                if (currentRole != null)
                {
                    destination.ExpenseTypeUserRoles.Add(currentRole);
                }
            }
        }
    }
}
