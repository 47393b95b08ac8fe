/*
 * Copies the expense type's role ids into SelectedUserRoleIds, the form
 * ExpenseTypeEntityMappingAction reads back, and joins the role names with ", " for display. With
 * no roles these become an empty list and an empty string.
 */
using AutoMapper;
using System.Linq;
using CaldeTec.Core.Domain.Expenses;
using CaldeTec.Web.Models.Expenses;

namespace CaldeTec.Web.Infrastructure.Mappings
{
    public class ExpenseTypeModelMappingAction : IMappingAction<ExpenseType, ExpenseTypeModel>
    {
        public void Process(ExpenseType source, ExpenseTypeModel destination, ResolutionContext context)
        {
            destination.SelectedUserRoleIds = source.ExpenseTypeUserRoles.Select(x => x.Id).ToList();
            destination.SelectedUserRoleNames = string.Join(", ", source.ExpenseTypeUserRoles.Select(x => x.Name));
        }
    }
}
