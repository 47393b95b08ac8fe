/*
 * View model for one formula parameter: a display name, a SQL function name and its parameter
 * names, an HTML description, and audit fields for deletion, creation and last update. Labels come
 * from resource keys through AppResourceDisplayName, and FluentValidation checks input with
 * FormulaParameterModelValidator through the Validator attribute.
 */
using System;
using System.Web.Mvc;
using FluentValidation.Attributes;
using CaldeTec.Web.Framework;
using CaldeTec.Web.Framework.Mvc;
using CaldeTec.Web.Validators.Formulas;
using System.ComponentModel.DataAnnotations;

namespace CaldeTec.Web.Models.Formulas
{
	[Validator(typeof(FormulaParameterModelValidator))]
	public class FormulaParameterModel : BaseAppEntityModel
    {
        [AppResourceDisplayName("Web.Formulas.Parameters.Fields.FormulaParameterName")]		
        public string FormulaParameterName { get; set; }
        
        [AppResourceDisplayName("Web.Formulas.Parameters.Fields.SqlFunctionName")]		
        public string SqlFunctionName { get; set; }
        
        [AppResourceDisplayName("Web.Formulas.Parameters.Fields.SqlFunctionParameterNames")]		
        public string SqlFunctionParameterNames { get; set; }
        
        /// <summary>
        /// AllowHtml lets MVC request validation accept markup posted for this property, and UIHint
        /// picks the TinyMCE editor template to render it.
        /// </summary>
        [AppResourceDisplayName("Web.Formulas.Parameters.Fields.Description")]
        [AllowHtml]
        [UIHint("TinyMCE")]
        public string Description { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.IsDeleted")]		
        public bool IsDeleted { get; set; }
        
        [AppResourceDisplayName("Web.Common.Fields.CreatedOn")]		
        public DateTime CreatedOn { get; set; }

        [AppResourceDisplayName("Web.Common.Fields.UpdatedOn")]		
        public DateTime? UpdatedOn { get; set; }

		/// <summary>
		/// The id and full-name properties share one label key, so both show the same caption on
		/// forms.
		/// </summary>
		[AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]		
        public int CreatedByUserId { get; set; }
        
        [AppResourceDisplayName("Web.Common.Fields.CreatedByUser")]		
        public string CreatedByUserFullName { get; set; }
        
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]		
        public int? LastUpdatedByUserId { get; set; }
        
        [AppResourceDisplayName("Web.Common.Fields.LastUpdatedByUser")]		
        public string LastUpdatedByUserFullName { get; set; }
    }
}
