/*
 * Carries one expense type for editing: its name, four flags choosing where its expenses count, a
 * deleted flag, audit data, and the user roles tied to it. Roles travel in two forms, a list of
 * selected ids for binding and a joined name string for display, while AvailableUserRoles supplies
 * the choices. The constructor creates both lists so a view or binder can add to them at once.
 */
using System;
using System.Collections.Generic;
using CaldeTec.Web.Framework.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Validators.Expenses;
using System.Web.Mvc;
using CaldeTec.Web.Framework;

namespace CaldeTec.Web.Models.Expenses
{
    /// <summary>
    /// FluentValidation's attribute links this model to ExpenseTypeModelValidator for MVC
    /// validation.
    /// </summary>
    [Validator(typeof(ExpenseTypeModelValidator))]
    public class ExpenseTypeModel : BaseAppEntityModel
    {
        public ExpenseTypeModel()
        {
            // Both lists start empty rather than null, so code that adds roles or reads Count
            // works on a new model.
            AvailableUserRoles = new List<SelectListItem>();
            SelectedUserRoleIds = new List<int>();
        }

        [AppResourceDisplayName("Web.Expenses.ExpenseTypes.Fields.ExpenseTypeName")]
        public string ExpenseTypeName { get; set; }

        [AppResourceDisplayName("Web.Expenses.ExpenseTypes.Fields.IsAddedToMilestone")]
        public bool IsAddedToMilestone { get; set; }

        [AppResourceDisplayName("Web.Expenses.ExpenseTypes.Fields.IsAddedToSettlement")]
        public bool IsAddedToSettlement { get; set; }

        [AppResourceDisplayName("Web.Expenses.ExpenseTypes.Fields.IsAddedToOwnedCost")]
        public bool IsAddedToOwnedCost { get; set; }

        [AppResourceDisplayName("Web.Expenses.ExpenseTypes.Fields.IsAccountTransaction")]
        public bool IsAccountTransaction { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]
        public bool IsDeleted { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public int CreatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]
        public string CreatedByUserFullName { get; set; }

        /// <summary>
        /// UpdatedOn and LastUpdatedByUserId are nullable, so a type that was never changed can
        /// leave them null.
        /// </summary>
        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]
        public DateTime? UpdatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public int? LastUpdatedByUserId { get; set; }
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]
        public string LastUpdatedByUserFullName { get; set; }

        /// <summary>
        /// Ids of the chosen roles; an empty list means none are chosen.
        /// </summary>
        [AppResourceDisplayName("Web.Expenses.ExpenseTypes.Fields.SelectedUserRoles")]
        public IList<int> SelectedUserRoleIds { get; set; }

        /// <summary>
        /// The same roles given as one string for display; it shares its label with the id list.
        /// </summary>
        [AppResourceDisplayName("Web.Expenses.ExpenseTypes.Fields.SelectedUserRoles")]
        public string SelectedUserRoleNames { get; set; }
        /// <summary>
        /// Option list for the roles; nothing in this model keeps it in step with
        /// SelectedUserRoleIds.
        /// </summary>
        public IList<SelectListItem> AvailableUserRoles { get; set; }
    }
}
