/*
 * Maps formula parameters to their table, with a required name, SQL function name and
 * parameter-name string, plus creator and last updater user links.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Formulas;
using CaldeTec.Core.Domain.Users;

namespace CaldeTec.Data.Mapping.Formulas
{
    public class FormulaParameterMap : AppEntityTypeConfiguration<FormulaParameter>
	{
		#region Constructor

		public FormulaParameterMap()
		{
            HasKey(x => x.Id);
            // The parameter name is required, up to 200 characters.
            Property(x => x.FormulaParameterName).IsRequired().HasMaxLength(200);
            // The function name and parameter names are both required and capped at 500 characters
            // each.
            Property(x => x.SqlFunctionName).IsRequired().HasMaxLength(500);
            Property(x => x.SqlFunctionParameterNames).IsRequired().HasMaxLength(500);
            // A creator is mandatory, and cascade off keeps parameters when a user is deleted.
            HasRequired(x => x.CreatedByUser).WithMany().HasForeignKey(x => x.CreatedByUserId).WillCascadeOnDelete(false);
            // The last updater stays null until the first edit.
            HasOptional(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
